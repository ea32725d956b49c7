/*
 * Plays sound through two AudioSources added to its own object. The looping one carries the
 * background music, and BGMVolume reads and sets its volume. The other plays one-shot effects.
 * Each call loads its clip from Resources by name.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public AudioSource musicAudioCSource;
    AudioSource audioSource;

    void Awake()
    {
        Instance = this;
        musicAudioCSource = gameObject.AddComponent<AudioSource>();
        musicAudioCSource.loop = true;
        audioSource = gameObject.AddComponent<AudioSource>();
    }

    public void PlayBGM(string name)
    {
        musicAudioCSource.clip = Resources.Load<AudioClip>(name);
        musicAudioCSource.Play();
    }

    public void PlayAudio(string name)
    {
        audioSource.PlayOneShot(Resources.Load<AudioClip>(name));
    }

    public float BGMVolume
    {
        get { return musicAudioCSource.volume; }
        set { musicAudioCSource.volume = value; }
    }
}
