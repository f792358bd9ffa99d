/*
 * Breaks a closed door at the door position held by the base class. It starts only when that door
 * is shut and counts ticks while the host stays closer than 2 units and the door stays closed. It
 * breaks the block on the 240th tick.
 */
using UnityEngine;

public class EntityAiBreakDoor : EntityAiDoorInteract
{
    int _breakingTime;

    public EntityAiBreakDoor(LivingEntity livingEntity)
        : base(livingEntity)
    {
    }

    public override bool ShouldExecute()
    {
      return base.ShouldExecute() && !TargetDoor.IsDoorOpen(MapInstance, EntityPosX, EntityPosY, EntityPosZ);
    }

    public override bool ContinueExecuting()
    {
      float entityDistance = LivingEntity.GetDistanceSqr(EntityPosX, EntityPosY, EntityPosZ);
      return _breakingTime <= 240 && !TargetDoor.IsDoorOpen(MapInstance, EntityPosX, EntityPosY, EntityPosZ) && entityDistance < 4f;
    }

    public override void StartExecuting()
    {
      base.StartExecuting();
      _breakingTime = 0;
    }

    public override void UpdateTask()
    {
      base.UpdateTask();
      if (Random.Range(0, 20) == 0)
      {
      }
      _breakingTime++;
      if (_breakingTime == 240)
      {
        TargetDoor.BreakBlock(MapInstance, new Vector3i(EntityPosX, EntityPosY, EntityPosZ));
        }
    }
}
