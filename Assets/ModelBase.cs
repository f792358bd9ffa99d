/*
 * The visible part of an entity, found by Entity on Awake among its children. It keeps the light
 * level the entity stands in (full light until told otherwise) and tints the skin by it, and it
 * plays the model's animation clips: one clip at a given speed, once or looping, or a sequence of
 * clips one after the other. Every Play returns how many seconds the clips take, which the AI
 * waits for. A model without an Animation plays nothing and takes no time.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class ModelBase : MonoBehaviour
{
    private const string PlaySequenceRoutine = "PlaySequence";

    private Material _skin;

    protected byte CurrentLight = LightComputer.MAX_LIGHT;

    protected Animation Animation { get; set; }

    /// <summary>
    /// The material that all renderers of the model wear.
    /// </summary>
    public Material Skin
    {
        get { return _skin; }
        set
        {
            _skin = value;
            foreach (var modelRenderer in GetComponentsInChildren<Renderer>())
            {
                modelRenderer.material = value;
            }
            SetSkinLight();
        }
    }

    public byte GetLight()
    {
        return CurrentLight;
    }

    public virtual void SetLight(byte lightLevel)
    {
        if (CurrentLight == lightLevel) return;
        CurrentLight = lightLevel;
        SetSkinLight();
    }

    private void SetSkinLight()
    {
        if (_skin != null)
        {
            _skin.color = LightComputer.LightLevelToColor(CurrentLight);
        }
    }

    public bool IsPlaying(string animationName)
    {
        return Animation != null && Animation.IsPlaying(animationName);
    }

    public float Play(string animationName)
    {
        return Play(animationName, 1f, false);
    }

    public float Play(string animationName, float speed, bool loop)
    {
        if (Animation == null) return 0f;

        var state = Animation[animationName];
        if (state == null) return 0f;

        state.speed = speed;
        state.wrapMode = loop ? WrapMode.Loop : WrapMode.Once;
        Animation.Play(animationName);
        return state.length / speed;
    }

    /// <summary>
    /// Plays the clips in turn, each once; returns their total length.
    /// </summary>
    public float Play(IEnumerable<string> animationNames)
    {
        StopCoroutine(PlaySequenceRoutine);
        var names = animationNames.ToList();
        if (Animation == null || names.Count == 0) return 0f;

        var duration = 0f;
        foreach (var animationName in names)
        {
            var state = Animation[animationName];
            if (state != null) duration += state.length;
        }
        StartCoroutine(PlaySequenceRoutine, names);
        return duration;
    }

    private IEnumerator PlaySequence(List<string> animationNames)
    {
        foreach (var animationName in animationNames)
        {
            yield return new WaitForSeconds(Play(animationName));
        }
    }

    public void Stop()
    {
        StopCoroutine(PlaySequenceRoutine);
        if (Animation != null)
        {
            Animation.Stop();
        }
    }
}
