/*
 * Wraps the AudioSource on a pooled object. It applies volume, loop, pitch and clip before each
 * play and stops playback when the object goes back to the pool.
 */
using Assets.Scripts.Tools;
using UnityEngine;

[RequireComponent(typeof (AudioSource))]
public class SoundSource : MonoBehaviour, IPoolable
{
    public AudioSource Source
    {
        get;
        private set;
    }

    private void Awake()
    {
        // Cached once. RequireComponent guarantees an AudioSource is present.
        Source = audio;
    }

    /// <summary>
    /// Sets every setting on each play, so nothing left over from a previous use carries into the
    /// next. Returns clip.length.
    /// </summary>
    public float Play(AudioClip clip, bool isLoop = false, float volume = 1f, float pitch = 1f)
    {
        Source.volume = volume;
        Source.loop = isLoop;
        Source.pitch = pitch;
        Source.clip = clip;
        Source.Play();
        return clip.length;
    }

    public void OnGetFromPool()
    {
    }

    public void OnPutToPool()
    {
        // Stops the source, so a pooled object is silent while it sits in the pool.
        Source.Stop();
    }
}
