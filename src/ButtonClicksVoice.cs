/*
 * Plays a click clip through the attached AudioSource. The saved sound setting switches the volume
 * between its starting value and zero.
 */
using UnityEngine;

public class ButtonClicksVoice : MonoBehaviour
{
    private AudioSource audiosource;
    [SerializeField]
    private AudioClip clickVoice;
    float baseVolume;
    public static ButtonClicksVoice instance;

    private void Awake()
    {
        instance = this;
        audiosource = GetComponent<AudioSource>();
    }
    private void Start()
    {
        // Captured before UpdateVolume can set the volume to zero, so later calls can restore it.
        baseVolume = audiosource.volume;
        UpdateVolume();
    }
    public void ClickVoice()
    {
        audiosource.clip = clickVoice;
        audiosource.Play();
    }

    public void UpdateVolume()
    {
        if(PlayerPrefsManager.GetSoundVolume())
        {
            audiosource.volume = baseVolume;
        }
        else if (!PlayerPrefsManager.GetSoundVolume())
        {
            audiosource.volume = 0;
        }
    }
    
}
