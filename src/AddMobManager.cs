using GoogleMobileAds.Api;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows a full-screen ad once the lose streak reaches 3 or play time reaches 120 seconds, then
/// zeroes both counters.
/// </summary>
public class AddMobManager : MonoBehaviour
{
    private const string IntAdId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    private InterstitialAd interstitial;
    public static AddMobManager instance;
    public static int loseStreak;
    public static float gameTime;
    private IEnumerator gameTimer;
    private bool adPending;
    private void Awake()
    {
        instance = this;

    }

    // Use this for initialization
    void Start()
    {
        
        RequestInterstitialAd();
        gameTimer = GameTimer();
        StartCoroutine(gameTimer);
    }

    private void RequestInterstitialAd()
    {
        if (interstitial != null) interstitial.Destroy();
        interstitial = new InterstitialAd(IntAdId);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }
    public  void ShowInterstitialAd()
    {
        // The timer stops while the ad waits and shows, and starts again once it has shown.
        StopCoroutine(gameTimer);
        Debug.Log("Ad ready to show");
        if (interstitial.IsLoaded())
        {
            StartCoroutine(ShowAdCoroutine());
        }
        
        else if (!interstitial.IsLoaded() && !adPending)
        {
            adPending = true;
            RequestInterstitialAd();
            // When the ad isn't loaded, a new request replaces the old one and the coroutine waits
            // until it has loaded; further calls meanwhile leave both alone.
            StartCoroutine(ShowAdCoroutine());
        }
    }
    public void CheckAndRequestAd()
    {
        Debug.Log("Check and RequestAd worked ");
        Debug.Log("loseStreak = " + loseStreak.ToString() +Environment.NewLine 
            + "gameTime = " + gameTime.ToString());
        // Either condition is enough, e.g. three losses after 30 seconds still shows the ad.
        if (loseStreak >= 3 || gameTime >= 120f)
        {
            ShowInterstitialAd();
        }
    }
    private void ResetValues()
    {
        loseStreak = 0;
        gameTime = 0f;
    }
    IEnumerator GameTimer()
    {
        while (true)
        {
            gameTime += Time.deltaTime;
            yield return null;
        }
    }
    IEnumerator ShowAdCoroutine()
    {
        
        // Polls once per frame, so the ad appears as soon as loading finishes and the counters are
        // only reset after it shows.
        while (!interstitial.IsLoaded())
        {
            Debug.Log("Show Ad Corotine working");
            yield return null;
        }
        interstitial.Show();
        adPending = false;
        ResetValues();
        StartCoroutine(gameTimer);
    }
}
