/*
 * Holds the game's audio clips as Inspector fields and exposes them through the static Instance.
 * In Awake it builds MaterialSounds, a map from block id bytes to clip arrays. Audio looks up that
 * map to pick random block sounds. It falls back to key 13 when an id has no entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioContainer : MonoBehaviour
{
    public AudioClip ButtonClick;

    public AudioClip GameMusic;

    public AudioClip MainMenuMusic;

    /// <summary>
    /// Built in Awake, so it is null until then. Several keys share one array instance, so editing
    /// Grass affects keys 31, 18, 81 and 103 together.
    /// </summary>
    public Dictionary<byte, AudioClip[]> MaterialSounds;

    public AudioClip PickupBlockDrop;

    /// <summary>
    /// Set by the first container to wake and cleared in its OnDestroy; Audio reads it on every clip
    /// lookup.
    /// </summary>
    public static AudioContainer Instance
    {
        get;
        private set;
    }

    public AudioClip[] Gravel;

    public AudioClip[] Wood;

    public AudioClip[] Stone;

    public AudioClip[] Grass;

    public AudioClip[] Glass;

    public AudioClip DoorOpen;

    public AudioClip DoorClose;

    public AudioClip[] Hit;

    public AudioClip Crouch;

    public AudioClip[] Die;

    public AudioClip FallDown;

    public AudioClip Fall;

    public AudioClip HitTreshold;

    public AudioClip JumpBegin;

    public AudioClip JumpEnd;

    public AudioClip[] Pain;

    public AudioClip[] Steps;

    /// <summary>
    /// Reads the arrays through Instance, so it depends on Awake assigning Instance first.
    /// </summary>
    private void InitSounds()
    {
        MaterialSounds = new Dictionary<byte, AudioClip[]>()
        {
            {(byte) 20, Instance.Glass},
            {(byte) 31, Instance.Grass},
            {(byte) 18, Instance.Grass},
            {(byte) 81, Instance.Grass},
            {(byte) 103, Instance.Grass},

            {(byte) 17, Instance.Wood},

            {(byte) 1, Instance.Stone},

            {(byte) 12, Instance.Gravel},
            {(byte) 13, Instance.Gravel}
        };
    }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        // Runs even when another container already holds Instance.
        InitSounds();
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }
}
