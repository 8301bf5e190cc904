using UnityEngine;

/// <summary>
/// Plays the clips of Resources/Audio and the background music. Every sound gets its own
/// AudioSource, so a caller can still mute the one it started.
/// </summary>
public class AudioManager : MonoSingleton<AudioManager>
{
    public string musicName = "music";
    AudioSource bgSource;
    bool audioMute;

    private void Start()
    {
        PlayBG();
    }

    public AudioSource GetPlay(AudioClip clip, Vector3 position)
    {
        var source = gameObject.AddComponent<AudioSource>();
        source.clip = clip;
        source.mute = audioMute;
        source.Play();
        return source;
    }

    public AudioSource GetPlayByAudioClip(AudioClip clip)
    {
        return GetPlay(clip, transform.position);
    }

    public AudioSource GetPlayByName(string name)
    {
        return GetPlayByAudioClip(GetClipByName(name));
    }

    public AudioClip GetClipByName(string name)
    {
        return Resources.Load<AudioClip>("Audio/" + name);
    }

    public void PlayBG()
    {
        if (bgSource == null)
        {
            bgSource = gameObject.AddComponent<AudioSource>();
            bgSource.clip = GetClipByName(musicName);
            bgSource.loop = true;
        }
        bgSource.Play();
    }

    public void StopBG()
    {
        bgSource.Stop();
    }

    public void SetMuteMusic()
    {
        bgSource.mute = !bgSource.mute;
    }

    /// <summary>
    /// Mutes the sounds started from now on; the music keeps its own switch.
    /// </summary>
    public void SetAudioMute()
    {
        audioMute = !audioMute;
    }
}
