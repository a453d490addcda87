/*
 * Plays audio clips on a pooled AudioSource. One-shot sounds push their instance back to the pool
 * after the clip ends, while looping sounds keep playing until StopSoundLoop is called.
 */
using UnityEngine;

public class SoundPlaySettings
{
    public float volume = 1;
    public float pitch = 1;
}

public class SoundPlayerInstance : UnityPoolObject
{
    public AudioSource audioSource;

    protected override void Awake()
    {
        base.Awake();
    }

    public override void Create()
    {
        base.Create();
    }

    public override void OnPush()
    {
        base.OnPush();
    }

    public override void Push()
    {
        base.Push();
    }

    public void PlaySoundOnce(AudioClip clip, SoundPlaySettings s)
    {
        audioSource.loop = false;
        audioSource.volume = s.volume;
        audioSource.pitch = s.pitch;
        audioSource.PlayOneShot(clip);
        // Pitch changes playback length, so the delay is clip length divided by pitch plus half a
        // second; a 2 s clip at pitch 2 is pushed after 1.5 s.
        CoroutineManager.instance.RunAction(() =>
        {
            Push();
        }, clip.length / s.pitch +0.5f);
    }

    public void PlaySoundLoop(AudioClip clip, SoundPlaySettings s)
    {
        audioSource.loop = true;
        audioSource.volume = s.volume;
        audioSource.pitch = s.pitch;
        audioSource.clip = clip;
        audioSource.Play();
    }

    public void StopSoundLoop(AudioClip clip)
    {
        audioSource.clip = clip;
        audioSource.Stop();
    }
}
