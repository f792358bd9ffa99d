/*
 * Shows a stat as up to ten icons, each worth two points. On wake, children named with integers
 * are collected into Sprites by that number. SetValue then fills full icons, then at most one half
 * icon, then empty icons. Subclasses set SpritePrefix before calling base AwakeInternal.
 */
using UnityEngine;

using JetBrains.Annotations;

public class StatsUIBase : MonoBehaviour
{
    protected string SpritePrefix;
    protected readonly UISprite[] Sprites = new UISprite[10];

    [UsedImplicitly]
    private void Awake()
    {
        AwakeInternal();
    }

    protected virtual void AwakeInternal()
    {
        foreach(var sprite in transform.GetComponentsInChildren<UISprite>())
        {
            int num;
            // Children whose names are not integers are ignored.
            if(int.TryParse(sprite.name, out num))
                Sprites[num] = sprite;
        }
    }

    public virtual bool Enabled
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }
    public UISprite FirstSprite{get { return Sprites[0]; }}

    public virtual void SetValue(int val)
    {
        SetValue(val, SpritePrefix + "-full", SpritePrefix + "-half", SpritePrefix + "-empty");
    }

    protected void SetValue(int val, string fullName, string halfName, string emptyName)
    {
        // Clamped to 0 through 20; for example, 7 gives three full icons, one half icon and six
        // empty icons.
        val = Mathf.Clamp(val, 0, Sprites.Length * 2);

        int i;
        for(i = 0; i < val >> 1; ++i)
        {
            Sprites[i].spriteName = fullName;
        }

        if(val % 2 != 0)
        {
            Sprites[i++].spriteName = halfName;
        }

        for(; i < Sprites.Length; ++i)
        {
            Sprites[i].spriteName = emptyName;
        }
    }
}
