/*
 * Makes whoever last hurt the creature its attack target. When broadcasting is on, it also hands
 * that attacker to nearby creatures of the owner's type that have no target yet.
 */
using System.Collections.Generic;

public class EntityAiHurtByTarget : EntityAiTarget
{
    readonly bool _broadcastTarget;
    LivingEntity _entityPathNavigate;

    public EntityAiHurtByTarget(LivingEntity livingEntity, bool broadcastTarget)
        : base(livingEntity, 16f, false)
    {
      _broadcastTarget = broadcastTarget;
      MutexBits = 1;
    }

    public override bool ShouldExecute()
    {
      return IsSuitableTarget(TaskOwner.RevengeTarget, true);
    }

    /// <summary>
    /// Ends once the revenge target is cleared or replaced by a different attacker, so the task can
    /// start again for the new one.
    /// </summary>
    public override bool ContinueExecuting()
    {
      { return TaskOwner.RevengeTarget != null && TaskOwner.RevengeTarget == _entityPathNavigate; }
    }

    public override void StartExecuting()
    {
      TaskOwner.AttackTarget = TaskOwner.RevengeTarget;
      _entityPathNavigate = TaskOwner.RevengeTarget;
      if (_broadcastTarget)
      {
        // The search box is a unit cube at the owner's position, grown by TargetDistance sideways
        // and by 10 up and down.
        List<Entity> entities = MapInstance.GetEntitiesWithinAABB(TaskOwner.GetType(),
            AABB.NewBoundingBox(TaskOwner.Position.x, TaskOwner.Position.y, TaskOwner.Position.z, TaskOwner.Position.x + 1,
                TaskOwner.Position.y + 1, TaskOwner.Position.z + 1).Expand(TargetDistance, 10f, TargetDistance));

        for (int i = 0; i < entities.Count; i++)
        {
          // The cast throws if a found entity is not a LivingEntity.
          LivingEntity livingEntity = (LivingEntity) entities[i];
          if (TaskOwner != livingEntity && livingEntity.AttackTarget == null)
          {
            livingEntity.AttackTarget = TaskOwner.RevengeTarget;
          }
        }

      }
      base.StartExecuting();
    }

    /// <summary>
    /// Does nothing, so the attack target set on start stays in place after the task ends.
    /// </summary>
    public override void ResetTask()
    {
    }

}
