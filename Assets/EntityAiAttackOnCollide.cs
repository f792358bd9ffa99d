/*
 * Chases the host's attack target with the navigator and hits it in melee when close, with a
 * 20-tick cooldown between hits. A path is computed while deciding to start, handed to the
 * navigator on start, then refreshed every few ticks. With findIfCantSeen set, re-pathing needs no
 * sight and the chase lasts while the target stays within home distance; otherwise it lasts while
 * a path remains.
 */
using UnityEngine;

public class EntityAiAttackOnCollide : EntityAIBase
{
    readonly LivingEntity _attacker;
    LivingEntity _entityTarget;
    int _attackTick = 0;
    readonly float _speed;
    readonly bool _findIfCantSeen;
    PathEntity _entityPathEntity;
    readonly System.Type _typeTarget;
    int _changePathCounter;

    public EntityAiAttackOnCollide(LivingEntity livingEntity, System.Type type, float speed, bool findIfCantSeen)
        : this(livingEntity, speed, findIfCantSeen)
    {
      _typeTarget = type;
    }

    public EntityAiAttackOnCollide(LivingEntity livingEntity, float speed, bool findIfCantSeen)
    {
      _attacker = livingEntity;
      _speed = speed;
      _findIfCantSeen = findIfCantSeen;
      MutexBits = 3;
    }

    public override bool ShouldExecute()
    {
      LivingEntity attackTarget = _attacker.AttackTarget;
      if (attackTarget == null || !attackTarget.IsEntityAlive)
      {
        return false;
      }
      // When a target type is given, it must equal the target's exact runtime type, so subclasses
      // do not match.
      if (_typeTarget != null && _typeTarget != ((object)attackTarget).GetType())
      {
        return false;
      }
      _entityTarget = attackTarget;
      _entityPathEntity = _attacker.PathNavigate.GetPathToEntityLiving(_entityTarget);
      // With no path to the target the task does not start, and StartExecuting relies on this
      // stored path.
      return !(_entityPathEntity == null);
    }

    public override bool ContinueExecuting()
    {
      LivingEntity targetEntity = _attacker.AttackTarget;
      return !(targetEntity == null || _entityTarget == null || !_entityTarget.IsEntityAlive) && (!_findIfCantSeen ? !_attacker.PathNavigate.NoPath() : _attacker.IsWithinHomeDistance(_entityTarget.Position3i));
    }

    public override void StartExecuting()
    {
      _attacker.PathNavigate.SetPath(_entityPathEntity, _speed);
      _changePathCounter = 0;
    }

    public override void ResetTask()
    {
      _entityTarget = null;
      _attacker.PathNavigate.ClearPathEntity();
    }

    public override void UpdateTask()
    {
      if (_entityTarget == null)
      {
        return;
      }
      _attacker.LookHelper.SetLookPositionWithEntity(_entityTarget, 30.0f, 30.0f);
      if (_findIfCantSeen || _attacker.EntitySenses.CanSee(_entityTarget, false))
      {
        if (--_changePathCounter <= 0)
        {
        // The next re-path comes after 4 to 10 ticks, because the integer Random.Range excludes
        // its upper bound of 7.
        _changePathCounter = 4 + Random.Range(0, 7);
        _attacker.PathNavigate.TryMoveToEntityLiving(_entityTarget, _speed);
      }
      }
      _attackTick = Mathf.Max(_attackTick - 1, 0);
      // Reach is 2.2 times the host's width, squared: a width of 0.6 gives 1.32, which is compared
      // as 1.7424.
      var sqrRange = _attacker.Width*2.2f * _attacker.Width*2.2f;
      var entityDistance = _attacker.GetDistanceSqrToEntity(_entityTarget);
      if (entityDistance <= sqrRange && _attackTick <= 0)
      {       
        _attackTick = 20;
        _attacker.AttackEntityAsMob(_entityTarget);
      }
    }
}
