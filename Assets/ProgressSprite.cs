/*
 * Base for progress indicators that resize a shutter sprite against the size captured in Awake;
 * Reset restores that size.
 */
using Assets.Scripts.Multiplayer;
using UnityEngine;

public abstract class ProgressSprite : MonoBehaviour
{
    public UISprite Shutter;

    protected Vector2 InitialScale { get; private set; }

    private void Awake()
    {
        InitialScale = Shutter.GetVector2Scale();
    }

    public void Reset()
    {
        Shutter.SetVector2Scale(InitialScale);
    }

    public abstract void SetProgress(float progress);
}
