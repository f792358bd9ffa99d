/*
 * Plays game sound effects through a pool of SoundSource objects and drives background music on
 * this component's own AudioSource. Every effect goes through PlaySoundAudioClip, which checks the
 * sound option and optional delay, then PlayAudioClip, which takes a pooled source and records it
 * in the shared static SoundSources list. Music is faded in and out with HOTween. Block sounds
 * pick a random clip from AudioContainer.Instance.MaterialSounds by block id. A single Audio
 * instance must have run Awake before any static method is called, and AudioContainer.Instance
 * must exist before the material, jump, pickup or pain sounds are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Map;
using Assets.Scripts.Tools;
using Holoville.HOTween;
using UnityEngine;

public class Audio : MonoBehaviour
{
    #region consts

    /// <summary>
    /// Нормальный уровень громкости
    /// </summary>
    private const float NORMAL_VOLUME = 1f;

    /// <summary>
    /// Нормальная скорость проигрывания
    /// </summary>
    private const float NORMAL_SPEED = 1f;

    /// <summary>
    /// Уровень громкости при столкновении с блоком (множитель, скорость проигрывания)
    /// </summary>
    private const float HIT_BLOCK_VOLUME = 0.2f;

    /// <summary>
    /// Pitch, not volume: 0.65 slows and lowers hit sounds.
    /// </summary>
    private const float HIT_BLOCK_SPEED = 0.65f;

    /// <summary>
    /// Уровень громкости при шаге по блоку (множитель, скорость проигрывания)
    /// </summary>
    private const float STEP_BLOCK_VOLUME = 0.2f;

    /// <summary>
    /// Pitch for step sounds, left at normal speed.
    /// </summary>
    private const float STEP_BLOCK_SPEED = 1f;

    #endregion

    /// <summary>
    /// Prefab с компонентом AudioSource, используется для проигрывания звуков через пул
    /// </summary>
    public SoundSource SoundSourcePrefab;

    /// <summary>
    /// Список играющих звуков
    /// </summary>
    private static readonly List<SoundSource> SoundSources = new List<SoundSource>();

    /// <summary>
    /// Set by the first Awake; every static method dereferences it, so calls made before that Awake
    /// or after OnDestroy fail.
    /// </summary>
    private static Audio _instance;

    private GameObject _audioPoolContainer;

    /// <summary>
    /// Static pool shared by all plays; it is created in Awake from SoundSourcePrefab with
    /// _audioPoolContainer as the parent.
    /// </summary>
    private static GameObjectPool<SoundSource> _audioPool;

    /// <summary>
    /// Keeps one Audio: a later copy destroys its own GameObject and returns before creating a
    /// second pool.
    /// </summary>
    private void Awake()
    {
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
            Logger.LogWarning("Audio has been destroyed!");
            return;
        }
        else
        {
            _instance = this;
        }

        // Pooled sources are parented under this child object, so they live and die with the Audio
        // object.
        _audioPoolContainer = new GameObject("AudioPoolContainer");
        _audioPoolContainer.transform.parent = transform;
        _audioPoolContainer.transform.position = transform.position;

        _audioPool = new GameObjectPool<SoundSource>(SoundSourcePrefab.gameObject, _audioPoolContainer, 0, 10);
    }

    private void OnDestroy()
    {
        if (_instance != this)
            return;

        SoundSources.Clear();
        _instance = null;
    }

    /// <summary>
    /// Проверяет, играется ли сейчас звук
    /// </summary>
    public static bool IsPlaying(AudioClip clip)
    {
        // Matches by clip name against tracked sources, so it stays true until a one-shot is
        // released after its length or the clip is stopped, even if the AudioSource is paused.
        return SoundSources.Find(c => c.Source.clip.name == clip.name) != null;
    }

    /// <summary>
    /// A one-shot always takes a fresh pooled source, so repeated calls overlap. A looping clip
    /// takes a source only when none with that name is tracked; otherwise the existing source is
    /// restarted if it has stopped, so one loop never plays twice.
    /// </summary>
    private void PlayAudioClip(AudioClip clip, bool isLoop = false, float volume = 1f, float pitch = 1f)
    {
        var source = SoundSources.Find(r => r.Source.clip.name == clip.name);
        if (source == null || !isLoop)
        {
            var soundSource = _audioPool.Get();
            soundSource.Play(clip, isLoop, volume, pitch);

            SoundSources.Add(soundSource);

            if (!isLoop)
            {
                // Releases the one-shot after clip.length seconds. For example, three quick plays
                // of a 0.8 s clip use three sources, each released 0.8 s after its own start.
                this.DelayedStart(() =>
                {
                    if (SoundSources.Remove(soundSource))
                        _audioPool.Put(soundSource);
                }, clip.length);
            }
        }
        else
        {
            if (!source.Source.isPlaying)
            {
                source.Source.Play();
            }
        }
    }

    /// <summary>
    /// Removes only the first tracked source with this clip name. Returning it to the pool stops it
    /// through SoundSource.OnPutToPool.
    /// </summary>
    public static void StopAudioClip(AudioClip clip)
    {
        var source = SoundSources.Find(r => r.Source.clip.name == clip.name);
        if (source == null)
            return;

        SoundSources.Remove(source);
        _audioPool.Put(source);
    }

    /// <summary>
    /// Does nothing when the music volume option is 0. Otherwise playback starts at volume 0 and
    /// HOTween raises "volume" to OptionsStorage.MusicVolume over fadeTime seconds. The time-scale
    /// independent update lets the fade run while the game's time scale is 0.
    /// </summary>
    public static void PlayMusic(float fadeTime = 1f)
    {
        if (OptionsStorage.MusicVolume > 0)
        {
            _instance.audio.Play();

            _instance.audio.volume = 0;
            var background = _instance.audio;
            HOTween.To(background, fadeTime, new TweenParms()
                .Prop("volume", OptionsStorage.MusicVolume)
                .UpdateType(UpdateType.TimeScaleIndependentUpdate));
        }
    }

    /// <summary>
    /// Swaps the clip only when the name differs, so asking for the current track does not restart
    /// it. A fade-in starts only if music is enabled and nothing is playing yet.
    /// </summary>
    public static void PlayMusicAudioClip(AudioClip clip)
    {
        var src = _instance.audio;

        if (src.clip == null || src.clip.name != clip.name)
        {
            src.clip = clip;
            src.loop = true;
        }

        if (OptionsStorage.IsMusicEnabled && !src.isPlaying)
        {
            PlayMusic();
        }
    }

    /// <summary>
    /// Resets volume to the option value first so the fade always starts from the configured level.
    /// Playback stops only when the tween completes.
    /// </summary>
    public static void StopMusic(float fadeTime = 1f)
    {
        if (OptionsStorage.MusicVolume > 0)
        {
            _instance.audio.volume = OptionsStorage.MusicVolume;
            var background = _instance.audio;
            HOTween.To(background, fadeTime, new TweenParms()
                .Prop("volume", 0)
                .UpdateType(UpdateType.TimeScaleIndependentUpdate)
                .OnComplete(() => { _instance.audio.Stop(); }));
        }
    }

    /// <summary>
    /// Gets or sets the music volume.
    /// </summary>
    /// <value>
    /// The MUSIC volume.
    /// </value>
    public static float MusicVolume
    {
        get { return _instance.audio.volume; }
        set
        {
            // Music that was faded or set to 0 needs Play again to be heard once a positive volume
            // arrives.
            if (Mathf.Approximately(_instance.audio.volume, 0f) && value > 0)
            {
                _instance.audio.Play();
            }

            // Out-of-range values are clamped to 0..1, for example 1.5 becomes 1 and -0.2 becomes
            // 0.
            _instance.audio.volume = Mathf.Clamp01(value);
        }
    }

    public static void PauseSounds()
    {
        // AudioListener.pause pauses every AudioSource, music included, until ResumeSounds clears
        // it.
        AudioListener.pause = true;
    }

    public static void ResumeSounds()
    {
        AudioListener.pause = false;
    }

    #region Обертки для сторонних классов

    /// <summary>
    /// Uses the sound volume option as the volume.
    /// </summary>
    public static float PlaySoundAudioClip(AudioClip clip, bool isLoop = false, float delay = 0, float pitch = 1f)
    {
        return PlaySoundAudioClip(clip, OptionsStorage.SoundVolume, isLoop, delay, pitch);
    }

    /// <summary>
    /// Проигрывает звук
    /// </summary>
    /// <param name="clip">Звук для проигрывания</param>
    /// <param name="volume">Громкость</param>
    /// <param name="isLoop">True — зациклить проигрывание</param>
    /// <param name="delay">Задержка перед проигрыванием</param>
    /// <param name="pitch">Скорость проигрывания (1 — норма, меньше 1 — медленнее, больше 1 — быстрее)</param>
    public static float PlaySoundAudioClip(AudioClip clip, float volume, bool isLoop = false, float delay = 0,
        float pitch = 1f)
    {
        // Returns 0 without playing when sounds are off or the clip is null. Otherwise it returns
        // clip.length, which does not include the delay.
        if (!OptionsStorage.IsSoundEnabled || clip == null)
        {
            return 0f;
        }

        if (delay > 0.0f)
        {
            // The enabled check already happened, so a delayed sound still plays if sounds are
            // turned off during the delay.
            _instance.DelayedStart(() => { _instance.PlayAudioClip(clip, isLoop, volume, pitch); }, delay);
        }
        else
        {
            _instance.PlayAudioClip(clip, isLoop, volume, pitch);
        }

        return clip.length;
    }

    /// <summary>
    /// Acts on every tracked source. It neither adds sources to the list nor removes them.
    /// </summary>
    public static void PlaySounds()
    {
        for (int i = 0; i < SoundSources.Count; i++)
        {
            SoundSources[i].Source.Play();
        }
    }

    /// <summary>
    /// Stopped sources stay in the list and out of the pool until their scheduled release or
    /// StopAudioClip.
    /// </summary>
    public static void StopSounds()
    {
        for (int i = 0; i < SoundSources.Count; i++)
        {
            SoundSources[i].Source.Stop();
        }
    }

    /// <summary>
    /// Only passed to OptionsStorage; it changes sounds started afterwards, because volume is read
    /// when a play begins.
    /// </summary>
    public static float SoundVolume
    {
        get { return OptionsStorage.SoundVolume; }
        set { OptionsStorage.SoundVolume = value; }
    }

    public static void PlayPickup()
    {
        PlaySoundAudioClip(AudioContainer.Instance.PickupBlockDrop, false, 0.0f);
    }

    public static void PlayHit(byte blockId)
    {
        // Volume is the option scaled by 0.2, for example a sound option of 0.5 gives 0.1, and
        // pitch is 0.65.
        PlayMaterialRandomSound(blockId, HIT_BLOCK_VOLUME * OptionsStorage.SoundVolume, HIT_BLOCK_SPEED);
    }

    public static void PlayJump()
    {
        PlaySoundAudioClip(AudioContainer.Instance.JumpBegin, false, 0.0f);
    }

    public static void PlayGrounded()
    {
        PlaySoundAudioClip(AudioContainer.Instance.JumpEnd, false, 0.0f);
    }

    public static void PlayStep(byte blockId)
    {
        PlayMaterialRandomSound(blockId, STEP_BLOCK_VOLUME * OptionsStorage.SoundVolume, STEP_BLOCK_SPEED);
    }

    public static void PlayAppeared(byte material)
    {
        // Plays at volume 1 and normal pitch, whatever the sound volume option is.
        PlayMaterialSound(material);
    }

    #endregion

    private static void PlayMaterialSound(byte material)
    {
        PlayMaterialRandomSound(material, NORMAL_VOLUME, NORMAL_SPEED);
    }

    /// <summary>
    /// Проигрывает случайный звук из блока
    /// </summary>
    private static void PlayMaterialRandomSound(byte material, float volume, float speed)
    {
        if (!AudioContainer.Instance.MaterialSounds.ContainsKey(material))
        {
            if (AudioContainer.Instance.MaterialSounds.ContainsKey(13))
            {
                material = 13;
            }
            else
            {
                return;
            }
        }

        var randomSounds = AudioContainer.Instance.MaterialSounds[material];

        if (randomSounds != null)
        {
            PlaySoundAudioClip(GetRandomSound(randomSounds), volume, false, 0f, speed);
        }
    }

    /// <summary>
    /// Возвращает случайный элемент из массива
    /// </summary>
    /// <param name="sounds">Массив AudioClip -- звуки</param>
    public static AudioClip GetRandomSound(IEnumerable<AudioClip> sounds)
    {
        // Null or empty input yields null. Count() walks the whole sequence once before
        // Tools.GetRandomItem picks the item.
        if (sounds == null || sounds.Count() == 0)
            return null;

        return Tools.GetRandomItem(sounds);
    }

    public static void PlayPain()
    {
        // Plays only when Tools.GetBoolWithProbability(0.5f) returns true.
        if (Tools.GetBoolWithProbability(0.5f))
        {
            PlaySoundAudioClip(GetRandomSound(AudioContainer.Instance.Pain), false, 0.0f);
        }
    }

    public static void PlayButtonClick()
    {
        PlaySoundAudioClip(AudioContainer.Instance.ButtonClick);
    }
}
