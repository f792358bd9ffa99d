/*
 * Picks the closest vulnerable player within TargetDistance as the owner's attack target, rolling
 * a chance first so the search runs only on some checks.
 */
using System;
using UnityEngine;

public class EntityAiNearestAttackableTarget : EntityAiTarget
{
    private LivingEntity _targetEntity;
    private readonly Type _targetType;
    private readonly int _targetChance = 0;

    public EntityAiNearestAttackableTarget(LivingEntity livingEntity, Type type, float distance, int chance, bool shouldCheckSight) :
      this(livingEntity, type, distance, chance, shouldCheckSight, false)
    {
    }

    public EntityAiNearestAttackableTarget(LivingEntity livingEntity, Type type, float distance, int chance, bool shouldCheckSight, bool par6)
        : base(livingEntity, distance, shouldCheckSight, par6)
    {
      _targetType = type;
      TargetDistance = distance;
      _targetChance = chance;
      MutexBits = 1;
    }

    public override bool ShouldExecute()
    {
      // With a chance of 10, the search runs on about one check in ten; with zero or less, the
      // roll is skipped.
      if (_targetChance > 0 && UnityEngine.Random.Range(0, _targetChance) != 0)
      {
        return false;
      }
      // Only the Player type is searched; any other target type makes this return false.
      if (_targetType == typeof (Player))
      {
        var player = Entity.Map.GetClosestVulnerablePlayerToEntity(TaskOwner, TargetDistance);
        if (player != null)
        {
          _targetEntity = player;
          return true;
        }

      }

      return false;
    }

    public override void StartExecuting()
    {
      TaskOwner.AttackTarget = _targetEntity;
      base.StartExecuting();
    }

}
