/*
 * Drives the Menu scene end to end: each test starts the game through Host, issues clicks and
 * toggles as command strings passed to Run, and checks scenes, saved preferences, UI state and
 * text output. Preferences written before Host.Start shape what the menu shows, so each test sets
 * them first and only then starts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// The three arrays are matched by position: the text object named at index i must begin with
    /// the word at the same index in the chosen language.
    /// </summary>
    static readonly string[] menuTexts =
        { "MusicText", "SoundText", "LanguageText", "LangText", "BestScoreLabel", "TutoText1", "TutoText2", "TutoText3" };
    static readonly string[] english = { "MUSIC", "SOUND", "LANGUAGE", "ENGLISH", "BEST", "TAP", "AIM", "YOU" };
    static readonly string[] turkish = { "MÜZİK", "SES", "DİL", "TÜRKÇE", "EN İYİ", "EKRANA", "YEŞİL", "KIRMIZI" };

    /// <summary>
    /// Zip pairs each object name with its expected word, and StartsWith checks only a prefix, so
    /// "TutoText1" passes as long as its text begins with "TAP" or "EKRANA".
    /// </summary>
    static void AssertMenuIn(string[] language) =>
        Assert.All(menuTexts.Zip(language), text => Assert.StartsWith(text.Second, Text(text.First)));

    [Fact]
    public void Starting_goes_from_Loading_to_the_Menu()
    {
        Host.Start();

        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.DoesNotContain(Engine.Objects, o => o.GetComponent<LoadingScene>() != null);
    }

    [Fact]
    public void First_launch_detects_the_language_once_initialises_ads_and_signs_in()
    {
        // LANG is read at start, so tr_TR must be set before Host.Start for the detected language
        // to be "TR".
        Environment("tr_TR.UTF-8");
        Host.Start();
        Assert.Equal("TR", PlayerPrefsManager.GetLanguage());
        AssertMenuIn(turkish);
        Assert.Contains("Mobile Ads initialised", Output);
        Assert.True(Social.localUser.authenticated);

        // A second start under an English locale still reports "TR", which shows that the detected
        // language is saved and detection does not run again.
        Environment("en_US.UTF-8");
        Host.Start();
        Assert.Equal("TR", PlayerPrefsManager.GetLanguage());

        // Clearing every preference makes the next start behave like a first launch again, so the
        // still-set en_US locale now yields "EN".
        PlayerPrefs.DeleteAll();
        Host.Start();
        Assert.Equal("EN", PlayerPrefsManager.GetLanguage());
        AssertMenuIn(english);
    }

    /// <summary>
    /// Sets the variable for the whole test process, so whatever value a test leaves here stays in
    /// place for later starts in that process.
    /// </summary>
    static void Environment(string language) => System.Environment.SetEnvironmentVariable("LANG", language);

    [Fact]
    public void The_menu_shows_the_saved_best_score_and_settings()
    {
        // Both values are saved before the start so the menu has to load them; sound is never set,
        // and the asserts expect it on.
        PlayerPrefsManager.SetHighScore(70);
        PlayerPrefsManager.SetMusicVolume(false);
        Host.Start();

        Assert.Equal("70", Text("HighScore"));
        Assert.False(Get<Toggle>("MusicToggle").isOn);
        Assert.True(Get<Toggle>("SoundToggle").isOn);
        Assert.Equal("MusicOff", Get<Image>("MusicIcon").sprite.name);
        Assert.Equal("SoundOn", Get<Image>("SoundIcon").sprite.name);
        Assert.False(Get<AudioSource>("MusicPlayer").isPlaying);
    }

    [Fact]
    public void The_settings_panel_opens_with_a_click_and_closes()
    {
        Host.Start();
        // The settings panel starts hidden and is only shown by the click below.
        Assert.False(Named("SettingsPanel").activeSelf);

        Run("click MenuManager.OpenSettings");
        Assert.True(Named("SettingsPanel").activeSelf && Named("FlatPanel").activeSelf);
        Assert.Equal("Open", Get<Animator>("SettingsPanel").lastTrigger);
        Assert.True(Get<AudioSource>("ButtonClicks").isPlaying);
        Assert.Equal("Click", Get<AudioSource>("ButtonClicks").clip.name);

        Run("click MenuManager.ExitSettingsPanel");
        Assert.False(Named("SettingsPanel").activeSelf || Named("FlatPanel").activeSelf);
    }

    [Fact]
    public void The_info_panel_turns_its_pages_both_ways()
    {
        Host.Start();
        Run("click MenuManager.OpenInfoPanel");
        Assert.Equal("Open", Get<Animator>("InfoPanel").lastTrigger);
        AssertPage(1);
        Run("click InfoPanel.ClickRightButton");
        AssertPage(2);
        Run("click InfoPanel.ClickRightButton");
        AssertPage(3);
        Run("click InfoPanel.ClickLeftButton");
        AssertPage(2);
        Run("click InfoPanel.ClickLeftButton");
        AssertPage(1);

        Run("click MenuManager.ExitInfoPanel");
        Assert.False(Named("InfoPanel").activeSelf || Named("FlatPanel").activeSelf);
    }

    /// <summary>
    /// Checks one page of the info panel; for example, page 2 expects sprite "Tutorial2", both
    /// arrows visible and only TutoText2 active.
    /// </summary>
    static void AssertPage(int page)
    {
        Assert.Equal("Tutorial" + page, Get<Image>("TutorialImage").sprite.name);
        Assert.Equal(page > 1, Named("LeftButton").activeSelf);
        Assert.Equal(page < 3, Named("RightButton").activeSelf);
        // Compares two boolean sequences, so exactly one tutorial text may be active; for page 1
        // this is true, false, false.
        Assert.Equal(new[] { 1, 2, 3 }.Select(i => i == page), new[] { 1, 2, 3 }.Select(i => Named("TutoText" + i).activeSelf));
    }

    [Fact]
    public void Music_off_stops_the_music_and_one_player_lives_across_scenes()
    {
        Host.Start();
        AudioSource music = Get<AudioSource>("MusicPlayer");
        // Run executes its commands in order, so the settings panel is opened before the music
        // toggle is used.
        Run("click MenuManager.OpenSettings", "toggle music off");
        Assert.False(music.isPlaying);
        Assert.False(PlayerPrefsManager.GetMusicVolume());
        Assert.Equal("MusicOff", Get<Image>("MusicIcon").sprite.name);

        Run("toggle music on");
        Assert.True(music.isPlaying);
        // Turning music back on restores the volume to 0.2 as well as playback.
        Assert.Equal(0.2f, music.volume);

        // After going to Game and back to Menu, exactly one MusicPlayer object may exist, and its
        // AudioSource must be the one captured before the trip.
        Run("click MenuManager.PlayButton", "click LevelManager.LoadLevel Menu");
        Assert.Same(music, Assert.Single(Engine.Objects, o => o.GetComponent<MusicPlayer>() != null).GetComponent<AudioSource>());
    }

    [Fact]
    public void Sound_off_mutes_the_clicks_and_the_hit_sounds()
    {
        Host.Start();
        Run("click MenuManager.OpenSettings", "toggle sound off");
        Assert.Equal(0, Get<AudioSource>("ButtonClicks").volume);
        Assert.Equal("SoundOff", Get<Image>("SoundIcon").sprite.name);
        Run("toggle sound on");
        Assert.Equal(1, Get<AudioSource>("ButtonClicks").volume);
        // Sound is switched off before Play so that the Game scene's GamePlayAudio has to read the
        // saved setting and start at volume 0.
        Run("toggle sound off", "click MenuManager.PlayButton");

        Assert.False(PlayerPrefsManager.GetSoundVolume());
        Assert.Equal(0, Get<AudioSource>("GamePlayAudio").volume);
    }

    [Fact]
    public void Either_language_button_switches_every_text_each_press()
    {
        // Both preferences are written before the start, and the test expects the Turkish texts to
        // stay in place.
        PlayerPrefsManager.EnteredFirstTime();
        PlayerPrefsManager.SetLanguage("TR");
        Host.Start();
        AssertMenuIn(turkish);

        Run("click MenuManager.ChangeLanguage");
        Assert.Equal("EN", PlayerPrefsManager.GetLanguage());
        AssertMenuIn(english);
        // The second language button flips the language too, here from EN back to TR.
        Run("click MenuTextManager.SetPlayprefLanguage");
        AssertMenuIn(turkish);
        Run("click MenuManager.ChangeLanguage");
        AssertMenuIn(english);
        // The fourth flip (TR, EN, TR, EN, TR) leaves Turkish saved, and the Game scene labels
        // must follow it.
        Run("click MenuManager.ChangeLanguage", "click MenuManager.PlayButton");

        Assert.Equal("TR", PlayerPrefsManager.GetLanguage());
        Assert.Equal(new[] { "SKOR", "OYUN BİTTİ" }, new[] { "ScoreLabel", "GameOverText" }.Select(Text));
    }

    [Fact]
    public void Rate_opens_the_store_and_the_leaderboard_shows_when_signed_in()
    {
        Host.Start();
        Run("click MenuManager.RateButton", "click MenuManager.OpenLeaderBoard");

        Assert.Contains("Opening market://details?id=", Output);
        Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID", Output);
    }

    [Fact]
    public void Play_loads_the_game_and_levels_load_by_index_and_name()
    {
        Host.Start();
        Run("click MenuManager.PlayButton");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Run("click LevelManager.LoadLevel 1");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Run("click LevelManager.LoadLevel Game");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);

        // Index -1 is rejected: the active scene stays "Game" and a message is written to the
        // output.
        Run("click LevelManager.LoadLevel -1");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.Contains("Wrong level index", Output);
    }
}
