/*
 * Drives a ranged attacker. While its host has a living attack target, it moves in until it is
 * within attack distance, stops once the target has stayed in sight long enough, and fires when a
 * countdown reaches zero. The countdown scales with the current distance, between the minimum and
 * maximum attack times, so closer targets are shot more often. ResetTask restores normal speed and
 * clears the countdown so that the next run sets it again.
 */
using System;
using UnityEngine;

public class EntityAiArrowAttack : EntityAIBase
{
    
    readonly LivingEntity _entityHost;
    readonly IRangedAttackMob _rangedAttackEntityHost;
    LivingEntity _attackTarget;
    int _rangedAttackTime = -1;
    readonly float _entityMoveSpeed;
    int _clearPathTicks = 0;
    readonly int _minRangedAttackTime;
    readonly int _maxRangedAttackTime;
    readonly float _attackDistance;
    readonly float _sqrAttackDistance;

    public EntityAiArrowAttack(IRangedAttackMob rangedAttackMob, float speed, int minRangedAttackTime, float attackDistance)
        : this(rangedAttackMob, speed, minRangedAttackTime, minRangedAttackTime, attackDistance)
    {
    }

    /// <summary>
    /// Throws if the ranged mob is not also a LivingEntity, because movement, senses and targeting
    /// all go through that type.
    /// </summary>
    public EntityAiArrowAttack(IRangedAttackMob rangedAttackMob, float speed, int minRangedAttackTime, int maxRangedAttackTime, float attackDistance)
    {
      LivingEntity livingEntity = rangedAttackMob as LivingEntity;
      if (livingEntity == null)
      {
        throw new ArgumentException("ArrowAttackGoal requires Mob implements RangedAttackMob");
      }
      _rangedAttackEntityHost = rangedAttackMob;
      _entityHost = livingEntity;
      _entityMoveSpeed = speed;
      _minRangedAttackTime = minRangedAttackTime;
      _maxRangedAttackTime = maxRangedAttackTime;
      _attackDistance = attackDistance;
      _sqrAttackDistance = attackDistance*attackDistance;
      MutexBits = 3;
    }

    public override bool ShouldExecute()
    {
      _attackTarget = _entityHost.AttackTarget;
      return _attackTarget != null && _attackTarget.IsEntityAlive;
    }

    /// <summary>
    /// Keeps running after the target is lost or dead, for as long as the navigator still has a
    /// path.
    /// </summary>
    public override bool ContinueExecuting()
    {
      { return ShouldExecute() || !_entityHost.PathNavigate.NoPath(); }
    }

    public override void ResetTask()
    {
      _entityHost.SpeedModifier = 1f;
      _attackTarget = null;
      _clearPathTicks = 0;
      _rangedAttackTime = -1;
    }

    public override void UpdateTask()
    {
      if (_attackTarget == null)
      {
        return;
      }
      // Squared distance to the point under the target's feet; it is compared with the squared
      // attack distance.
      float entityDistance = _entityHost.GetDistanceSqr(_attackTarget.Position.x, _attackTarget.BoundingBox.MinY, _attackTarget.Position.z);
      bool canSeeTarget = _entityHost.EntitySenses.CanSee(_attackTarget, false);
      if (canSeeTarget)
        _clearPathTicks++;
      else
      {
        _clearPathTicks = 0;
      }
      // Within range, pathing stops only after 20 consecutive ticks with the target in sight; out
      // of range, the host chases at double speed.
      if (entityDistance <= _sqrAttackDistance)
      {
        if (_clearPathTicks >= 20)
        {
          _entityHost.SpeedModifier = 1f;
          _entityHost.PathNavigate.ClearPathEntity();
        }
        else
        {
          _entityHost.PathNavigate.TryMoveToEntityLiving(_attackTarget, _entityMoveSpeed);
        }
      }
      else
      {
        _entityHost.SpeedModifier = 2f;
        _entityHost.PathNavigate.TryMoveToEntityLiving(_attackTarget, _entityMoveSpeed);
      }
      _entityHost.LookHelper.SetLookPositionWithEntity(_attackTarget, 30.0f, 30.0f);
      
      // A countdown of -1 decrements to -2, so a fresh run first takes the branch below to set the
      // interval. Example: minimum 20, maximum 60 and distance 7.5 of 15 give 0.5*40+20 = 40
      // ticks.
      if(--_rangedAttackTime == 0)
      {
        // A shot skipped here is not retried at once: the countdown drops below zero on the next
        // tick and a new interval is computed.
        if(entityDistance > _sqrAttackDistance || !canSeeTarget)
        {
          return;
        }
        float modifier = (float) Mathf.Sqrt(entityDistance)/_attackDistance;
        _rangedAttackEntityHost.AttackEntityWithRangedAttack(_attackTarget);
        _rangedAttackTime = Mathf.FloorToInt(modifier*(_maxRangedAttackTime - _minRangedAttackTime) + _minRangedAttackTime); 
      }
      else if(_rangedAttackTime < 0)
      {
        float modifier = (float) Mathf.Sqrt(entityDistance)/_attackDistance;
        _rangedAttackTime = Mathf.FloorToInt(modifier*(_maxRangedAttackTime - _minRangedAttackTime) + _minRangedAttackTime);
      }




    }

}
