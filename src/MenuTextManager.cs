/*
 * Holds the menu's translatable Text fields and rewrites them in Turkish or English. ChangeTexts
 * reads the saved language from PlayerPrefsManager and sets GameManager.myLanguage to match, so
 * the saved value overrides the in-memory one. SetPlayprefLanguage flips the saved language
 * between the two and then redraws. Other classes reach this object through the static instance
 * set in Awake.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MenuTextManager : MonoBehaviour
{
        
    /// <summary>
    /// Holds whichever MenuTextManager ran Awake last; it is null until one has.
    /// </summary>
    public static MenuTextManager instance;
    [SerializeField] Text musicText;
    [SerializeField] Text soundText;
    [SerializeField] Text languageText;
    [SerializeField] Text langText;
    [SerializeField] Text tutoText1;
    [SerializeField] Text tutoText2;
    [SerializeField] Text tutoText3;
    [SerializeField] Text bestScore;

	void Awake () {
        instance = this;
	}

    public void ChangeTexts()
    {
        Debug.Log("ChangeTexts worked");
        // GetLanguage returns "EN" when nothing is saved, so a first run shows English. A stored
        // string other than "TR" or "EN" matches neither branch and leaves every text as it is.
        if(PlayerPrefsManager.GetLanguage() == "TR")
        {
            GameManager.myLanguage = GameManager.LanguagesPack.TR;
            musicText.text = "MÜZİK";
            soundText.text = "SES";
            languageText.text = "DİL";
            langText.text = "TÜRKÇE";
            // Environment.NewLine breaks each label across two or three lines inside its Text.
            bestScore.text = "EN İYİ " + Environment.NewLine + "SKOR";
            tutoText1.text = "EKRANA DOKUNARAK" + Environment.NewLine + "TOPU YÖNLENDİRİN";
            tutoText2.text = "YEŞİL DUVARLARI HEDEF ALARAK" + Environment.NewLine + "KIRMIZI ENGELLERDEN KAÇININ" + Environment.NewLine + "VE HEDEFE ULAŞIN";
            tutoText3.text = "KIRMIZI DUVARLARA VURURSANIZ" + Environment.NewLine + "OYUNU KAYBEDERSİNİZ";
        }
        else if(PlayerPrefsManager.GetLanguage() == "EN")
        {
            GameManager.myLanguage = GameManager.LanguagesPack.EN;
            musicText.text = "MUSIC";
            soundText.text = "SOUND";
            languageText.text = "LANGUAGE";
            langText.text = "ENGLISH";
            bestScore.text = "BEST" + Environment.NewLine + "SCORE";
            tutoText1.text = "TAP THE SCREEN AND" + Environment.NewLine + "CONTROL THE BALL";
            tutoText2.text = "AIM THE GREEN WALLS FOR" + Environment.NewLine + "AVOID THE RED WALLS" + Environment.NewLine + "AND REACH TO TARGET";
            tutoText3.text = "YOU LOSE IF YOU HIT" + Environment.NewLine + "THE RED WALLS";
        }
    }

    public void SetPlayprefLanguage()
    {
        // Flips a saved "TR" to "EN" or "EN" to "TR". ChangeTexts runs afterwards in every case.
        if(PlayerPrefsManager.GetLanguage() == "TR")
        {
            Debug.Log("Language changed to EN");
            PlayerPrefsManager.SetLanguage("EN");
        }
        else if(PlayerPrefsManager.GetLanguage() == "EN")
        {
            Debug.Log("Language changed to TR");
            PlayerPrefsManager.SetLanguage("TR");
            Debug.Log("PlayerPref = " + PlayerPrefsManager.GetLanguage());
        }
        ChangeTexts();
    }
}
