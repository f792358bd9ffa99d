/*
 * Makes an entity flee from its RevengeTarget: it picks a random block away from the attacker,
 * runs there at doubled SpeedModifier for 100 updates, and picks a new spot whenever the path ends
 * while the attacker is still set. MutexBits 1 keeps it from running alongside other bit-1 tasks
 * such as wander.
 */
using UnityEngine;

public class EntityAiPanic : EntityAIBase
{
    private readonly LivingEntity _entity;
    private readonly float _speed;
    private Vector3 _position;
    private int _panicTimer;

    public EntityAiPanic(LivingEntity entity, float speed)
    {
        _entity = entity;
        _speed = speed;
        MutexBits = 1;
    }

    public override bool ShouldExecute()
    {
        if (_entity.RevengeTarget == null)
            return false;

        var position = RandomPositionGenerator.FindRandomTargetBlockAwayFrom(_entity, 9, 4,
            _entity.RevengeTarget.Position);

        if (!position.HasValue)
            return false;

        _position = position.Value;
        return true;
    }

    public override void StartExecuting()
    {
        // The timer only drops in UpdateTask, so the panic lasts 100 UpdateTask calls even if the
        // RevengeTarget goes away.
        _panicTimer = 100;
        _entity.SpeedModifier = 2;
        _entity.PathNavigate.TryMoveToXYZ(_position.x, _position.y, _position.z, _speed);
    }

    public override bool ContinueExecuting()
    {
        return _panicTimer > 0;
    }

    public override void ResetTask()
    {
        // Restores the normal speed after the doubling in StartExecuting.
        _entity.SpeedModifier = 1;
        base.ResetTask();
    }

    public override void UpdateTask()
    {
        _panicTimer--;

        if (_entity.RevengeTarget == null)
            return;

        if (!_entity.PathNavigate.NoPath())
            return;

        var position = RandomPositionGenerator.FindRandomTargetBlockAwayFrom(_entity, 9, 4,
            _entity.RevengeTarget.Position);

        if (!position.HasValue)
            return;

        _position = position.Value;
        _entity.PathNavigate.TryMoveToXYZ(_position.x, _position.y, _position.z, _speed);
    }
}
