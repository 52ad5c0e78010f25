/*
 * Keeps one audio object alive across scenes with a looping music source and an effects source.
 * Each play loads its clip from Resources by name, replacing the source's current clip.
 */
using UnityEngine;

/// <summary>
/// Music and sound effects; one only, kept across scenes.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public AudioSource musicAudioCSource;
    public AudioSource audioSource;

    void Awake()
    {
        // A later copy, for instance from reloading a scene that holds one, destroys itself so
        // Instance stays the first.
        if (Instance)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        musicAudioCSource = gameObject.AddComponent<AudioSource>();
        musicAudioCSource.loop = true;
        audioSource = gameObject.AddComponent<AudioSource>();
        // Both sources join SetManager's list and start muted as its SoundMute says.
        SetManager.Instance.audioList.Add(musicAudioCSource);
        SetManager.Instance.audioList.Add(audioSource);
        musicAudioCSource.mute = audioSource.mute = SetManager.Instance.SoundMute;
    }

    public void PlayBGM(string name)
    {
        musicAudioCSource.clip = Resources.Load<AudioClip>(name);
        musicAudioCSource.Play();
    }

    public void StopBGM()
    {
        musicAudioCSource.Stop();
    }

    public void PlayAudio(string name)
    {
        audioSource.clip = Resources.Load<AudioClip>(name);
        audioSource.Play();
    }
}
