/*
 * Shrinks the shutter's height as progress rises; progress 1 leaves zero height.
 */
using Assets.Scripts.Multiplayer;
using UnityEngine;

public class FireIcon : ProgressSprite
{
    public override void SetProgress(float progress)
    {
        Shutter.SetVector2Scale(InitialScale.x, InitialScale.y - InitialScale.y * progress);
    }
}
