/*
 * A static wrapper around Unity PlayerPrefs with a typed getter and setter for each saved setting.
 * The music, sound and tutorial flags are stored as ints 1 or 0, the high score as an int, the
 * language as a string, and there is also a first-time flag. Getters return defaults for missing
 * keys: flags read as on or true, the high score as 0 and the language as "EN". Nothing here calls
 * PlayerPrefs.Save.
 */
using UnityEngine;

public class PlayerPrefsManager
{
    /// <summary>
    /// These are the key names stored on the device. Renaming one would leave earlier saves under
    /// the old name.
    /// </summary>
    const string MUSIC_VOLUME_KEY = "music_volume";
    const string SOUND_VOLUME_KEY = "sound_volume";
    const string HIGH_SCORE = "high_score";
    const string TUTORIAL = "Tutorial";
    const string LANGUAGE = "Language";
    const string FIRSTTIME = "First_Time";


    public static void SetMusicVolume(bool state)
    {
        if(state)
        {
            PlayerPrefs.SetInt(MUSIC_VOLUME_KEY, 1);
        }
        else if (state == false)
        {
            PlayerPrefs.SetInt(MUSIC_VOLUME_KEY, 0);
        }
    }

    public static bool GetMusicVolume()
    {
        // A missing key reads as the default 1, so a fresh install has music on. A stored value
        // other than 0 or 1 also reads as true through the final return.
        if(PlayerPrefs.GetInt(MUSIC_VOLUME_KEY,1) == 1)
        {
            return true;
        }
        else if(PlayerPrefs.GetInt(MUSIC_VOLUME_KEY,1)== 0)
        {
            return false;
        }

        return true;
    }

    public static void SetSoundVolume(bool state)
    {
        if(state)
        {
            PlayerPrefs.SetInt(SOUND_VOLUME_KEY, 1);
        }
        else if(state == false)
        {
            PlayerPrefs.SetInt(SOUND_VOLUME_KEY, 0);
        }
    }

    public static bool GetSoundVolume()
    {
        if(PlayerPrefs.GetInt(SOUND_VOLUME_KEY,1) == 1)
        {
            return true;
        }
        else if(PlayerPrefs.GetInt(SOUND_VOLUME_KEY,1) == 0)
        {
            return false;
        }

        return true;
    }

    public static void SetHighScore(int value)
    {
        // Overwrites the stored value without checking it; ScoreMaster compares against
        // GetHighScore before calling.
        PlayerPrefs.SetInt(HIGH_SCORE, value);
    }

    public static int GetHighScore()
    {
        return PlayerPrefs.GetInt(HIGH_SCORE,0);
    }

    public static void ResetHighScore()
    {
        // Once the key is deleted, GetHighScore returns 0 again.
        PlayerPrefs.DeleteKey(HIGH_SCORE);
    }

    public static bool IsTutorialOn()
    {
        // The tutorial counts as on until SetTutorial(false) stores 0; any other stored value also
        // reads as on.
        if (PlayerPrefs.GetInt(TUTORIAL, 1) == 1)
        {
            return true;
        }
        else if (PlayerPrefs.GetInt(TUTORIAL, 1) == 0)
        {
            return false;
        }

        return true;
    }

    public static void SetTutorial(bool state)
    {
        if (state)
        {
            PlayerPrefs.SetInt(TUTORIAL, 1);
        }
        else if (state == false)
        {
            PlayerPrefs.SetInt(TUTORIAL, 0);
        }
    }

    public static void SetLanguage(string language)
    {
        PlayerPrefs.SetString(LANGUAGE, language);
    }

    public static string GetLanguage()
    {
        return PlayerPrefs.GetString(LANGUAGE, "EN");
    }

    public static void EnteredFirstTime()
    {
        // Stores 0, so IsItFirstTime returns false from then on; no method here sets it back to 1.
        PlayerPrefs.SetInt(FIRSTTIME, 0);
    }

    public static bool IsItFirstTime()
    {
        if (PlayerPrefs.GetInt(FIRSTTIME, 1) == 1)
        {
            return true;
        }
        else if (PlayerPrefs.GetInt(FIRSTTIME, 1) == 0)
        {
            return false;
        }

        return true;
    }
}
