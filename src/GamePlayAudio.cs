/*
 * Plays the hit sounds through one AudioSource, reachable through a static instance set in Awake,
 * and mutes or restores it from the sound setting.
 */
using UnityEngine;

public class GamePlayAudio : MonoBehaviour
{
    AudioSource audiosource;

    public static GamePlayAudio instance;

    [SerializeField] AudioClip hitTargetVoice;
    [SerializeField] AudioClip hitWallvoice;

    float baseVolume;

    void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        audiosource = GetComponent<AudioSource>();
        // The inspector volume is kept as the level to restore when sound is switched back on.
        baseVolume = audiosource.volume;
        UpdateVolume();
    }

    public void HitTargetSound()
    {
        // Both sounds share the one source, so starting one cuts off any sound still playing.
        audiosource.clip = hitTargetVoice;
        audiosource.Play();
    }

    public void HitWallVoice()
    {
        audiosource.clip = hitWallvoice;
        audiosource.Play();
    }
    

    public void UpdateVolume()
    {
        if (PlayerPrefsManager.GetSoundVolume())
        {
            audiosource.volume = baseVolume;
        }
        else if(!PlayerPrefsManager.GetSoundVolume())
        {
            audiosource.volume = 0;
        }
    }
}
