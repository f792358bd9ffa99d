/*
 * Base for tasks that hold the owner's AttackTarget: it stops tracking once the target is gone,
 * dead, farther than TargetDistance or, when sight checks are on, unseen for too long, and
 * ResetTask clears AttackTarget. IsSuitableTarget gives subclasses the matching test for picking a
 * new target.
 */
using UnityEngine;

public abstract class EntityAiTarget : EntityAIBase
{
    protected LivingEntity TaskOwner;
    protected float TargetDistance;
    protected bool ShouldCheckSight;
    private int _checkSightCounter;
    protected readonly float TargetDistanceSqr;

    protected EntityAiTarget(LivingEntity livingEntity, float targetDistance, bool shouldCheckSight)
        : this(livingEntity, targetDistance, shouldCheckSight, false)
    {
    }

    protected EntityAiTarget(LivingEntity livingEntity, float targetDistance, bool shouldCheckSight, bool par4)
    {
        _checkSightCounter = 0;
        TaskOwner = livingEntity;
        TargetDistance = targetDistance;
        // Squared once here so per-update distance checks can compare squared distances without a
        // square root.
        TargetDistanceSqr = TargetDistance * TargetDistance;
        ShouldCheckSight = shouldCheckSight;
    }

    public override bool ContinueExecuting()
    {
        var livingEntity = TaskOwner.AttackTarget;

        if (livingEntity == null)
        {
            return false;
        }

        if (!livingEntity.IsEntityAlive)
        {
            return false;
        }

        if (TaskOwner.GetDistanceSqrToEntity(livingEntity) > TargetDistanceSqr)
        {
            return false;
        }

        if (ShouldCheckSight)
        {
            // Each sighting resets the counter; the task ends on the 61st check in a row without
            // sight.
            if (TaskOwner.EntitySenses.CanSee(livingEntity))
                _checkSightCounter = 0;
            else if (++_checkSightCounter > 60)
                return false;
        }

        return true;
    }

    public override void StartExecuting()
    {
        // A fresh target starts with a clean sight counter.
        _checkSightCounter = 0;
    }

    public override void ResetTask()
    {
        TaskOwner.AttackTarget = null;
    }

    protected bool IsSuitableTarget(LivingEntity livingEntity, bool par2)
    {
        if (livingEntity == null)
        {
            return false;
        }
        if (livingEntity == TaskOwner)
        {
            return false;
        }
        if (!livingEntity.IsEntityAlive)
        {
            return false;
        }
        // Targets outside the owner's home range are refused, using the target's integer block
        // position.
        if (!TaskOwner.IsWithinHomeDistance(livingEntity.Position3i.x, livingEntity.Position3i.y,
            livingEntity.Position3i.z))
        {
            return false;
        }

        if (ShouldCheckSight && !TaskOwner.EntitySenses.CanSee(livingEntity))
        {
            return false;
        }

        return true;
    }
}
