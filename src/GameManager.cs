/*
 * Keeps the first instance as the shared instance and destroys later duplicates' objects. On start
 * it initializes Mobile Ads, stores a language from the system language on first launch only, then
 * refreshes menu texts.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    private const string AppId = "YOUR_ADMOB_APP_ID";
    public static GameManager instance = null;
    public enum LanguagesPack
    {
        EN,
        TR
    }
    public static LanguagesPack myLanguage;
    private void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }
        else if (instance != null)
        {
            Destroy(this.gameObject);
        }

    }
    // Start is called before the first frame update
    void Start()
    {
        MobileAds.Initialize(AppId);

        // Later launches keep the stored language instead of detecting again.
        if (PlayerPrefsManager.IsItFirstTime())
        {
            DetectLanguage();
            PlayerPrefsManager.EnteredFirstTime();
        }


        MenuTextManager.instance.ChangeTexts();
    }

    private void DetectLanguage()
    {
        // Turkish gives "TR"; every other system language gives "EN".
        if(Application.systemLanguage == SystemLanguage.Turkish)
        {
            Debug.Log("System Language is Turkish");
            PlayerPrefsManager.SetLanguage("TR");
        }
        else
        {
            PlayerPrefsManager.SetLanguage("EN");
        }

    }
}
