// Stands in for Sound Manager Pro (antilunchbox): the static API keeps the volumes, the pause state and the SFX
// that are playing, and plays nothing. Load gives the clip registered under that resource path, else an empty clip
// of that name. Each PlaySFX plays it on an AudioSource of its own GameObject, stopped (and destroyed) by
// StopSFXObject/StopSFX/Stop, or (a one-shot) destroyed once the clip's length has passed.
// Stand-in-only API: static IEnumerable<string> Playing (clip names playing now), static List<string> Played (every
// clip name played, in order); the real GetVolume(), GetVolumeSFX() and IsPaused() read the state.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum SoundDuckingSetting
{
    DoNotDuck,
    OnlyDuckSFX,
    OnlyDuckMusic,
    DuckAll
}

public class SoundManager : MonoBehaviour
{
    public delegate void SongCallBack();

    private static float musicVolume = 1f;
    private static float sfxVolume = 1f;
    private static bool paused;
    private static readonly Dictionary<AudioSource, string> sources = new Dictionary<AudioSource, string>();

    public static readonly List<string> Played = new List<string>();

    public static IEnumerable<string> Playing
    {
        get
        {
            foreach (AudioSource gone in sources.Keys.Where(s => s == null).ToList())
            {
                sources.Remove(gone);
            }
            return sources.Where(s => s.Key.isPlaying).Select(s => s.Value).ToList();
        }
    }

    static SoundManager()
    {
        EngineHost.Resetting += () =>
        {
            musicVolume = sfxVolume = 1f;
            paused = false;
            sources.Clear();
            Played.Clear();
        };
    }

    public static AudioClip Load(string clipName)
    {
        AudioClip clip = Resources.Load<AudioClip>(clipName);
        return clip != null ? clip : AudioClip.Create(clipName, 0, 1, 44100, false);
    }

    public static AudioSource PlaySFX(string clipName, bool looping = false, float delay = 0f, float volume = float.MaxValue, float pitch = float.MaxValue, Vector3 location = default(Vector3), SongCallBack runOnEndFunction = null, SoundDuckingSetting duckingSetting = SoundDuckingSetting.DoNotDuck, float duckVolume = 0f, float duckPitch = 1f)
    {
        return PlaySFX(Load(clipName), looping, delay, volume, pitch, location);
    }

    public static AudioSource PlaySFX(AudioClip clip, bool looping = false, float delay = 0f, float volume = float.MaxValue, float pitch = float.MaxValue, Vector3 location = default(Vector3), SongCallBack runOnEndFunction = null, SoundDuckingSetting duckingSetting = SoundDuckingSetting.DoNotDuck, float duckVolume = 0f, float duckPitch = 1f)
    {
        string clipName = clip == null ? "" : clip.name;
        GameObject go = new GameObject("SFX " + clipName);
        go.transform.position = location;
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.loop = looping;
        source.volume = sfxVolume * (volume == float.MaxValue ? 1f : volume);
        source.pitch = pitch == float.MaxValue ? 1f : pitch;
        source.Play();
        sources[source] = clipName;
        Played.Add(clipName);
        if (!looping)
        {
            Destroy(go, delay + (clip == null ? 0f : clip.length));
        }
        return source;
    }

    public static void StopSFXObject(AudioSource aS)
    {
        if (aS != null && sources.Remove(aS))
        {
            aS.Stop();
            Destroy(aS.gameObject);
        }
    }

    public static void StopSFX()
    {
        foreach (AudioSource source in sources.Keys.ToList())
        {
            StopSFXObject(source);
        }
        sources.Clear();
    }

    public static void Stop()
    {
        StopSFX();
    }

    public static void Pause()
    {
        paused = true;
    }

    public static void UnPause()
    {
        paused = false;
    }

    public static bool IsPaused()
    {
        return paused;
    }

    public static void SetVolume(float setVolume)
    {
        musicVolume = setVolume;
    }

    public static void SetVolumeSFX(float setVolume)
    {
        sfxVolume = setVolume;
    }

    public static float GetVolume()
    {
        return musicVolume;
    }

    public static float GetVolumeSFX()
    {
        return sfxVolume;
    }
}
