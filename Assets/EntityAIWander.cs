/*
 * Walks an entity to a random nearby spot now and then: each ShouldExecute call has a 1-in-80
 * chance to pick a target with ranges 10 and 7, and the task lasts while the navigator has a path.
 */
using UnityEngine;

public class EntityAiWander : EntityAIBase
{
    private readonly LivingEntity _entity;
    private readonly float _speed;
    private Vector3 _position;
    private Vector3 _prevPosition;
    private int _ticks;

    public EntityAiWander(LivingEntity entity, float speed)
    {
        _entity = entity;
        _speed = speed;
        MutexBits = 1;
    }

    public override bool ShouldExecute()
    {
        if (Random.Range(0, 80) != 0)
            return false;

        var position = RandomPositionGenerator.FindRandomTarget(_entity, 10, 7);
        if (!position.HasValue)
            return false;

        _position = position.Value;
        return true;
    }

    public override bool ContinueExecuting()
    {
        return !_entity.PathNavigate.NoPath();
    }

    public override void StartExecuting()
    {
        Logger.Log(Logger.LogComponents.Mobs, "Start AIWander: (" + _entity.name + "): " + _position);

        _entity.PathNavigate.TryMoveToXYZ(_position.x, _position.y, _position.z, _speed);
        _prevPosition = _entity.Position;
    }

    public override void UpdateTask()
    {
        _ticks++;
        // Every 10 updates the position is compared with the last sample at precision 0.01; if
        // unchanged, the entity is treated as stuck and clearing the path makes ContinueExecuting
        // fail, ending the task.
        if (_ticks == 10)
        {
            _ticks = 0;
            if (_prevPosition.EqualToWithPrecision(_entity.Position, 0.01f))
                _entity.PathNavigate.ClearPathEntity();

            _prevPosition = _entity.Position;
        }
    }
}
