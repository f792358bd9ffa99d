/*
 * Sets the shutter width to progress times its initial width, keeping the height.
 */
using Assets.Scripts.Multiplayer;
using UnityEngine;

public class ProgressArrow : ProgressSprite
{
    public override void SetProgress(float progress)
    {
        Shutter.SetVector2Scale(InitialScale.x * progress, InitialScale.y);
    }
}
