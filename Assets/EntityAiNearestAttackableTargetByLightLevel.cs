/*
 * Restricts a nearest-attackable-target task to darkness: it neither starts nor continues while
 * the owner's model light exceeds the given level, and reset only clears AttackTarget.
 */
using System;

public class EntityAiNearestAttackableTargetByLightLevel : EntityAiNearestAttackableTarget
{
    private int _lightLevel;

    public EntityAiNearestAttackableTargetByLightLevel(LivingEntity livingEntity, Type type, float distance, int chance,
        bool shouldCheckSight, int lightLevel)
        : this(livingEntity, type, distance, chance, shouldCheckSight, lightLevel, false)
    {
    }

    public EntityAiNearestAttackableTargetByLightLevel(LivingEntity livingEntity, Type type, float distance, int chance,
        bool shouldCheckSight, int lightLevel, bool par6)
        : base(livingEntity, type, distance, chance, shouldCheckSight, par6)
    {
        _lightLevel = lightLevel;
    }

    public override bool ShouldExecute()
    {
        // Equal to the limit still counts as dark: with level 7, light 7 passes and light 8
        // blocks.
        if (TaskOwner.Model.GetLight() > _lightLevel)
            return false;

        return base.ShouldExecute();
    }

    public override bool ContinueExecuting()
    {
        if (TaskOwner.Model.GetLight() > _lightLevel)
            return false;

        return base.ContinueExecuting();
    }

    public override void ResetTask()
    {
        TaskOwner.AttackTarget = null;
    }
}
