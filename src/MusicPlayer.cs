/*
 * A background-music player that persists across scenes. The first instance becomes
 * MusicPlayer.instance and survives scene loads. UpdateMusicVolume plays at baseVolume or stops,
 * according to the saved music setting. An AudioSource must be on the same object.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour {

    public static MusicPlayer instance;
    AudioSource audiosource;
    [SerializeField] AudioClip hitWallVoice;
    [SerializeField] AudioClip targetHitVoice;
    /// <summary>
    /// The volume used when music is on, 0.2 of full volume.
    /// </summary>
    float baseVolume = 0.2f;

    private void Awake()
    {
        // Any later copy destroys its own object, so only the first instance keeps playing.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != null)
        {
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(this.gameObject);

        audiosource = GetComponent<AudioSource>();
    }

    private void Start()
    {
        UpdateMusicVolume();
    }

    public void UpdateMusicVolume()
    {
        // Runs from Start and again from the menu's music toggle after the new setting is saved.
        if (PlayerPrefsManager.GetMusicVolume())
        {
            audiosource.volume = baseVolume;
            audiosource.Play();
        }
        else if (PlayerPrefsManager.GetMusicVolume() == false)
        {
            audiosource.volume = 0;
            audiosource.Stop();
        }
    }

}
