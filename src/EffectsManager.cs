/*
 * Plays effects: particles are taken from the object pool by component type and limited to one
 * summon per delay for each type. Sounds are clips loaded by name from Resources and played
 * through pooled SoundPlayerInstance objects. Awake must run before any sound call, because it
 * fills sounds and soundsPlayDelays. Every sound method first checks StorageLocal.instance._sound,
 * so with sound off nothing plays. One-shot sounds are rate limited by name through
 * soundsPlayDelays. Loops are remembered by name in soundLoops so they can be stopped later.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Object = System.Object;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public class EffectsManager : SinglentonMonoBehaviour<EffectsManager>
{
    /// <summary>
    /// Record for one particle type, used by SummonParticle: the prefab's Resources path, the
    /// minimum gap between summons, and the time of the last summon.
    /// </summary>
    public class ParticleEffect
    {
        public string resourcesPrefabName;
        Transform _particlePrefab;
        public Transform particlePrefab
        {
            get
            {
                // Loads the prefab again whenever the cached reference compares equal to null,
                // which in Unity also happens for a destroyed object.
                if (_particlePrefab == null)
                {
                    _particlePrefab = Resources.Load<Transform>(resourcesPrefabName);
                }
                return _particlePrefab;
            }
        }
        public float lastSummonTime;
        public float summonDelay;
        public Type particleType;

        
        public ParticleEffect(string _resourcesPrefabName, float _summonDelay, Type _particleType)
        {
            resourcesPrefabName = _resourcesPrefabName;
            summonDelay = _summonDelay;

            // float.MinValue lets the first summon pass the delay check, whatever summonDelay is.
            lastSummonTime = float.MinValue;
            _particlePrefab = Resources.Load<Transform>(resourcesPrefabName);

            particleType = _particleType;
        }
    }

    /// <summary>
    /// Keyed by component type. SummonParticle does nothing for a type that has no entry here.
    /// </summary>
    public Dictionary<Type, ParticleEffect> particleEffects;
    public Dictionary<string, Transform> floatingIcons;

    public Dictionary<string, AudioClip> sounds;
    /// <summary>
    /// Time.time of the last one-shot play for each sound name. Awake starts every entry at 1.
    /// </summary>
    public Dictionary<string, float> soundsPlayDelays;
    public SoundPlayerInstance soundInstnacePrefab;
    // The player of each looping sound, kept so StopSoundLoop stops the one that plays.
    Dictionary<string, SoundPlayerInstance> soundLoops = new Dictionary<string, SoundPlayerInstance>();


	public SoundPlayerInstance musicPlayer = null;

    protected override void Awake()
    {
        base.Awake();

        soundInstnacePrefab = Resources.Load<SoundPlayerInstance>("SoundsManagement/SoundInstance");
        sounds = new Dictionary<string, AudioClip>();
        soundsPlayDelays = new Dictionary<string, float>();

        // Clip names become dictionary keys, so two clips with the same name under Sounds make Add
        // throw. Because each delay starts at 1, a one-shot with timeDelay 0 can first play only
        // once Time.time is past 1.
        AudioClip[] clips = Resources.LoadAll<AudioClip>("Sounds");
        for (int i = 0; i < clips.Length; i++)
        {
            sounds.Add(clips[i].name, clips[i]);
            soundsPlayDelays.Add(clips[i].name, 1);
        }
    }

    IEnumerator cacheEffects()
    {
        // Summons both types 50 times at a far-off point. It waits just over each summonDelay
        // between rounds, so the per-type time limit never drops one of these summons.
        for(int i=0; i<50; i++)
        {
            SummonParticle<DustParticle>(Quaternion.identity, new Vector3(-10000, -10000, -10000));
            SummonParticle<BloodParticle>(Quaternion.identity, new Vector3(-10000, -10000, -10000));
            yield return new WaitForSeconds(particleEffects[typeof(DustParticle)].summonDelay + 0.01f);
            yield return new WaitForSeconds(particleEffects[typeof(BloodParticle)].summonDelay + 0.01f);
        }
    }

    public string GetPlayerRandomScreamSoundName()
    {
        String[] randomSounds = { "scream_0", "scream_2", "scream_3", "9928", "9929", "9930", "9931", "9932", "9937", "9938", "9939", "9940" };
        List<string> soundNames = new List<string>(randomSounds);
        // The int overload of Random.Range leaves out its maximum, so the index runs from 0 to
        // Count - 1.
        return soundNames[Random.Range(0, soundNames.Count)];
    }

    public string GetPlayerRandomImpactSoundName()
    {
        String[] randomSounds = {"impact_4" ,"impact_5","impact_3","impact_1"};
        List<string> soundNames = new List<string>(randomSounds);
        
        return soundNames[Random.Range(0, soundNames.Count)];
    }

    /// <summary>
    /// Summons only when the type is registered and its summonDelay has passed; otherwise the call
    /// does nothing. For example, with summonDelay 0.2 and the last summon at 5.0, calls before
    /// Time.time reaches 5.2 are dropped.
    /// </summary>
    public void SummonParticle<T>(Vector3 position, Quaternion rotation, System.Action<T> action = null) where T : UnityPoolObject
    {
        if (particleEffects.ContainsKey(typeof(T)))
        {
            ParticleEffect pe = particleEffects[typeof(T)];

            if (Time.time >= pe.lastSummonTime + pe.summonDelay)
            {
                pe.lastSummonTime = Time.time;
                T p = SinglentonMonoBehaviour<UnityPoolManager>.instance.PopOrCreate(pe.particlePrefab.GetComponent<T>());
                p.transform.position = position;
                p.transform.rotation = rotation;

                // added function so I can manipulate most summond effects
                if (action != null)
                {
                    // Runs after position and rotation are set, so the callback sees where the
                    // object was placed.
                    action(p);
                }
            }
        }
    }

    /// <summary>
    /// Uses the same time limit as the overload above but takes rotation first. It returns the
    /// summoned GameObject, or null when the type is not registered or the delay has not yet
    /// passed.
    /// </summary>
    public GameObject SummonParticle<T>(Quaternion rotation, Vector3 position, System.Action<T> action = null) where T : UnityPoolObject
    {
        if (particleEffects.ContainsKey(typeof(T)))
        {
            ParticleEffect pe = particleEffects[typeof(T)];

            if (Time.time >= pe.lastSummonTime + pe.summonDelay)
            {
                pe.lastSummonTime = Time.time;
                T p = SinglentonMonoBehaviour<UnityPoolManager>.instance.PopOrCreate(pe.particlePrefab.GetComponent<T>());
                p.transform.position = position;
                p.transform.rotation = rotation;

                // added function so I can manipulate most summond effects
                if (action != null)
                {
                    action(p);
                }
                return p.gameObject;
            }
        }
        return null;
    }

    public void PlayMusic()
    {
        // The null check stops a second background loop from starting. If PlaySoundLoop returns
        // null, musicPlayer stays null and a later call tries again.
        if (StorageLocal.instance._sound && musicPlayer == null)
        {
            musicPlayer = SinglentonMonoBehaviour<EffectsManager>.instance.PlaySoundLoop("background-music", new SoundPlaySettings()
            {
                volume = 0.04f,
                pitch = 1f
            });
        }
    }

    public SoundPlayerInstance PlaySoundLoop(string name, SoundPlaySettings s, float timeDelay = 0)
    {
        if (StorageLocal.instance._sound && sounds.ContainsKey(name))
        {
            SoundPlayerInstance sound = SinglentonMonoBehaviour<UnityPoolManager>.instance.PopOrCreate(soundInstnacePrefab);
            sound.PlaySoundLoop(sounds[name], s);
            // Replaces any earlier entry, so StopSoundLoop reaches only the loop started most
            // recently under this name.
            soundLoops[name] = sound;
            return sound;
        }
        return null;
    }

    public void StopSoundLoop(string name)
    {
        SoundPlayerInstance sound;
        if (StorageLocal.instance._sound && sounds.ContainsKey(name) && soundLoops.TryGetValue(name, out sound) && sound != null)
        {
                sound.StopSoundLoop(sounds[name]);
        }
    }

    public SoundPlayerInstance PlaySoundOnce(string name, SoundPlaySettings s, float timeDelay = 0)
    {
        // In the Menu scene with sound on, only purchase and no-money get past this check.
        if (StorageLocal.instance._sound && SceneManager.GetActiveScene().name == "Menu" && name != "purchase" && name != "no-money")
            return null;
   
        // Plays only if Time.time is later than this name's last play plus timeDelay. With the
        // last play at 3.0 and timeDelay 0.5, the next play is allowed after 3.5.
        if (StorageLocal.instance._sound && sounds.ContainsKey(name) && Time.time > soundsPlayDelays[name] + timeDelay)
        {
            SoundPlayerInstance sound = SinglentonMonoBehaviour<UnityPoolManager>.instance.PopOrCreate(soundInstnacePrefab);
            sound.audioSource.mute = false;
            sound.PlaySoundOnce(sounds[name], s);

            soundsPlayDelays[name] = Time.time;
            return sound;
        }
        return null;
    }
    

}
