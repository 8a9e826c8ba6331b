/*
 * Drives the main menu. It activates Google Play Games, attempts sign-in once per app run, and
 * fills the high score and audio toggles from saved prefs. It opens and closes the settings and
 * info panels over a shared flat backdrop. The toggle handlers save the new setting through
 * PlayerPrefsManager first, then have the audio object reapply it and refresh the icon, so both
 * read the value just saved. The language button flips GameManager's language, saves it, and has
 * MenuTextManager redraw the texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    [SerializeField] LevelManager levelmanager;
    [SerializeField] GameObject settingsPanel;
    [SerializeField] GameObject flatPanel;
    [SerializeField] GameObject infoPanel;
    [SerializeField] Animator settingsAnim;

    [SerializeField] Toggle musicvolume;
    [SerializeField] Toggle soundvolume;

    [Space]
    [SerializeField] Image soundIcon;
    [SerializeField] Image musicIcon;
    [SerializeField] Sprite soundOn;
    [SerializeField] Sprite soundOff;
    [SerializeField] Sprite musicOn;
    [SerializeField] Sprite musicOff;
    [SerializeField] Text highScoreText;
    /// <summary>
    /// This flag is static, so it keeps its value when the menu scene is loaded again within the
    /// same run. Sign-in is therefore attempted only on the first menu Awake.
    /// </summary>
    static bool firstEnterGame = false;

    // Use this for initialization
    void Awake()
    {
        // Sets the time scale back to 1, so the menu runs at normal speed whatever scale was
        // active before the scene loaded.
        Time.timeScale = 1;
        GooglePlayGames.PlayGamesPlatform.Activate();

        if (!firstEnterGame)
        {
            // The sign-in result is ignored here; OpenLeaderBoard checks
            // Social.localUser.authenticated on its own.
            Social.Active.Authenticate(Social.localUser, (bool success) =>
            {
                return;
            });

            firstEnterGame = true;
        }
    }

    private void Start()
    {
        CheckAtStart();

        // All panels start hidden. flatPanel is shown together with whichever panel opens and is
        // hidden again when that panel closes.
        flatPanel.SetActive(false);
        settingsPanel.SetActive(false);
        infoPanel.SetActive(false);
        highScoreText.text = PlayerPrefsManager.GetHighScore().ToString();
        // Both toggles take their state from saved prefs, which read as on when nothing has been
        // stored yet.
        musicvolume.isOn = PlayerPrefsManager.GetMusicVolume();
        soundvolume.isOn = PlayerPrefsManager.GetSoundVolume();


        UpdateIcons("Music");
        UpdateIcons("Sound");
    }

    void CheckAtStart()
    {
        if (levelmanager == null || settingsPanel == null)
        {
            Debug.LogWarning("MenuManager script ; levelmanager or settingspanel objects could not find");
        }
    }

    public void OpenSettings()
    {
        ButtonClicksVoice.instance.ClickVoice();

        settingsPanel.SetActive(true);
        flatPanel.SetActive(true);
        // The trigger name "Open" must match a parameter in the settings Animator.
        settingsAnim.SetTrigger("Open");
    }

    public void OpenInfoPanel()
    {
        ButtonClicksVoice.instance.ClickVoice();

        infoPanel.SetActive(true);
        flatPanel.SetActive(true);
        infoPanel.GetComponent<Animator>().SetTrigger("Open");
    }

    public void PlayButton()
    {
        ButtonClicksVoice.instance.ClickVoice();

        // Play loads the scene that follows the menu in build order.
        levelmanager.LoadNextLevel();
    }

    public void ExitSettingsPanel()
    {
        ButtonClicksVoice.instance.ClickVoice();

        flatPanel.SetActive(false);
        settingsPanel.SetActive(false);
    }

    public void ExitInfoPanel()
    {
        ButtonClicksVoice.instance.ClickVoice();

        flatPanel.SetActive(false);
        infoPanel.SetActive(false);
    }

    public void SetMusicVolume()
    {
        // The value is saved before UpdateMusicVolume and UpdateIcons run, because both read it
        // back from PlayerPrefs rather than from the toggle.
        PlayerPrefsManager.SetMusicVolume(musicvolume.isOn);
        MusicPlayer.instance.UpdateMusicVolume();
        UpdateIcons("Music");
    }

    public void SetSoundVolume()
    {
        PlayerPrefsManager.SetSoundVolume(soundvolume.isOn);
        ButtonClicksVoice.instance.UpdateVolume();
        UpdateIcons("Sound");
    }

    /// <summary>
    /// The name picks which icon to refresh. Only "Music" and "Sound" are handled; any other name
    /// logs a warning and changes nothing.
    /// </summary>
    void UpdateIcons(string name)
    {
        if(name == "Music")
        {
            if (PlayerPrefsManager.GetMusicVolume())
            {
                musicIcon.sprite = musicOn;
            }
            else if (PlayerPrefsManager.GetMusicVolume() == false)
            {
                musicIcon.sprite = musicOff;
            }
        }
        else if(name == "Sound")
        {
            if (PlayerPrefsManager.GetSoundVolume())
            {
                soundIcon.sprite = soundOn;
            }
            else if (PlayerPrefsManager.GetSoundVolume() == false)
            {
                soundIcon.sprite = soundOff;
            }
        }
        else
        {
            Debug.LogWarning("Update Icons Method not worked , name does not exist");
            return;
        }
    }

    public void RateButton()
    {
        Application.OpenURL("market://details?id=com.example.hitballs");
    }

    public void OpenLeaderBoard()
    {
        // The leaderboard opens only when a user is signed in; otherwise the call does nothing.
        if (Social.localUser.authenticated)
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
    }

    public void ChangeLanguage()
    {
        // The language switches only between EN and TR; any other current value leaves everything
        // unchanged.
        if(GameManager.myLanguage == GameManager.LanguagesPack.EN)
        {
            GameManager.myLanguage = GameManager.LanguagesPack.TR;
            PlayerPrefsManager.SetLanguage("TR");
            ChangeAllTexts();
        }
        else if (GameManager.myLanguage == GameManager.LanguagesPack.TR)
        {
            GameManager.myLanguage = GameManager.LanguagesPack.EN;
            PlayerPrefsManager.SetLanguage("EN");
            ChangeAllTexts();
        }
    }

    public void ChangeAllTexts()
    {
        // Depends on MenuTextManager.instance having been set in that object's Awake. ChangeTexts
        // reads the language just saved back from PlayerPrefs.
        MenuTextManager.instance.ChangeTexts();
    }
}
