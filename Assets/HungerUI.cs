/*
 * Hunger row of poisonable stat sprites, with names prefixed eat.
 */
using UnityEngine;

public class HungerUI : PoisonableStatsUIBase
{
    protected override void AwakeInternal()
    {
        SpritePrefix = "eat";
        base.AwakeInternal();
    }
}
