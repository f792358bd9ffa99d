/*
 * Hostile mob base: monster creature type, a fixed 3-point attack, spawn light between 1 and 8,
 * path weights that favour darker blocks, and faster ageing in light.
 */
using System.Linq;
using UnityEngine;

public abstract class EntityMob : Mob
{
    protected EntityMob()
    {
    }

    protected override void AwakeInternal()
    {
        base.AwakeInternal();
        // A missing or empty attack animation only logs a warning.
        if ((AttackAnimation == null) || (AttackAnimation.Count() == 0))
        {
            Logger.LogWarning(Logger.LogComponents.Entity, "Mob "+name+" has not attack animation");
        }
    }

    public override void OnLivingUpdate()
    {
        // Model light above 7 adds 2 to Age on each living update, before the base update runs.
        if (Model.GetLight() > 7)
        {
            Age += 2;
        }
        base.OnLivingUpdate();
    }
    public override float GetBlockPathWeight(int x, int y, int z)
    {
        BlockData data = Map.GetBlockData(x, y, z);
        // Weight falls as light rises: the larger of sky light plus the global offset and block
        // light (never below 0) is divided by 15 and subtracted from 0.5, so light 15 gives -0.5
        // and darkness gives 0.5.
        return .5f - Mathf.Max(0, data.SkyLight + SunLightController.CurrentLightLevelOffset, data.BlockLight) / 15f;
    }

    /// <summary>
    /// Called when the mob is attacking another mob.
    /// </summary>
    public override void AttackEntityAsMob(Entity entity)
    {
        entity.DamageEntity(AttackPoints, this);
    }

    public override int AttackPoints
    {
        get
        {
            return 3;
        }
    }

    public override CreatureType CreatureType { get { return CreatureType.Monster; } }

    public override int GetMinRequiredSpawnLight()
    {
        return 1;
    }

    public override int GetMaxRequiredSpawnLight()
    {
        return 8;
    }
}
