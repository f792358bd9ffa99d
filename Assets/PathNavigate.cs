/*
 * Walks a living entity along a path. The TryMoveTo methods ask the map's path finder for a path
 * within the search range (doors, water and swimming as set here) and SetPath takes it over. On
 * each AI tick OnUpdateNavigation skips the path points the entity has already reached, gives up
 * when it has been stuck for a while, and hands the current point to the move helper, which clears
 * the path once the last point is reached. With IsAvoidSun set, a path that starts in the shade is
 * cut short before its first point under the open sky.
 */
using UnityEngine;

public class PathNavigate
{
    /// <summary>
    /// A path point counts as reached within this squared horizontal distance; it matches the
    /// arrival distance of MoveEntityHelper, so only the last point is left to it.
    /// </summary>
    private const float ReachedDistanceSqr = 1f;

    /// <summary>
    /// Every this many ticks the entity must have moved more than StuckDistanceSqr, or the path is
    /// dropped.
    /// </summary>
    private const int StuckCheckTicks = 100;

    private const float StuckDistanceSqr = 2.25f;

    private const bool CanPassOpenDoors = true;
    private const bool CanPassClosedDoors = false;

    private readonly LivingEntity _entity;
    private readonly float _searchRange;
    private PathEntity _currentPath;
    private float _speed;
    private int _totalTicks;
    private int _ticksAtLastPosCheck;
    private Vector3 _lastPosCheck;

    public PathNavigate(LivingEntity entity, float searchRange)
    {
        _entity = entity;
        _searchRange = searchRange;
    }

    public bool AvoidsWater { get; set; }
    public bool CanSwim { get; set; }
    public bool IsAvoidSun { get; set; }

    public PathEntity Path
    {
        get { return _currentPath; }
    }

    private bool CanNavigate
    {
        get { return _entity.IsGrounded || (CanSwim && (_entity.IsInWater || _entity.HandleLavaMovement)); }
    }

    private PathEntity GetPathToXYZ(float x, float y, float z)
    {
        if (!CanNavigate) return null;
        return Entity.Map.GetEntityPathToXYZ(_entity, Vector3i.RoundToInt(x), Vector3i.RoundToInt(y), Vector3i.RoundToInt(z),
            _searchRange, CanPassOpenDoors, CanPassClosedDoors, AvoidsWater, CanSwim);
    }

    public PathEntity GetPathToEntityLiving(Entity entity)
    {
        if (!CanNavigate) return null;
        return Entity.Map.GetPathEntityToEntity(_entity, entity, _searchRange,
            CanPassOpenDoors, CanPassClosedDoors, AvoidsWater, CanSwim);
    }

    public bool TryMoveToXYZ(float x, float y, float z, float speed)
    {
        return SetPath(GetPathToXYZ(x, y, z), speed);
    }

    public bool TryMoveToEntityLiving(Entity entity, float speed)
    {
        return SetPath(GetPathToEntityLiving(entity), speed);
    }

    /// <summary>
    /// Takes the path over (an equal one keeps the current progress) and returns false when there
    /// is nothing left to walk.
    /// </summary>
    public bool SetPath(PathEntity path, float speed)
    {
        if (path == null)
        {
            ClearPathEntity();
            return false;
        }

        if (!path.IsSamePath(_currentPath))
        {
            _currentPath = path;
        }

        if (IsAvoidSun)
        {
            RemoveSunnyPath();
        }

        if (_currentPath.PathLength == 0)
        {
            ClearPathEntity();
            return false;
        }

        _speed = speed;
        _ticksAtLastPosCheck = _totalTicks;
        _lastPosCheck = _entity.Position;
        return true;
    }

    public bool NoPath()
    {
        return _currentPath == null || _currentPath.IsFinished;
    }

    /// <summary>
    /// Drops the path and stops the entity if it was still being steered.
    /// </summary>
    public void ClearPathEntity()
    {
        _currentPath = null;
        if (_entity.MoveHelper.IsUpdate)
        {
            _entity.MoveHelper.Stop();
        }
    }

    public void OnUpdateNavigation()
    {
        _totalTicks++;
        if (NoPath()) return;

        if (CanNavigate)
        {
            PathFollow();
        }

        if (NoPath()) return;

        _entity.MoveHelper.SetMoveTo(_currentPath.GetPosition(_entity), _speed);
    }

    private void PathFollow()
    {
        var position = _entity.Position;
        var lastIndex = _currentPath.PathLength - 1;
        while (_currentPath.CurrentPathIndex < lastIndex)
        {
            var point = _currentPath.GetPosition(_entity);
            var dx = point.x - position.x;
            var dz = point.z - position.z;
            if (dx * dx + dz * dz >= ReachedDistanceSqr) break;
            _currentPath.IncrementPathIndex();
        }

        if (_totalTicks - _ticksAtLastPosCheck > StuckCheckTicks)
        {
            if ((position - _lastPosCheck).sqrMagnitude < StuckDistanceSqr)
            {
                ClearPathEntity();
            }
            _ticksAtLastPosCheck = _totalTicks;
            _lastPosCheck = position;
        }
    }

    /// <summary>
    /// When the entity stands in the shade, the path ends before its first point that sees the sky.
    /// </summary>
    private void RemoveSunnyPath()
    {
        if (Entity.Map.CanBlockSeeTheSky(Vector3i.Unity2MapPosition(_entity.Position))) return;

        for (var i = 0; i < _currentPath.PathLength; i++)
        {
            var point = _currentPath.GetPathPointFromIndex(i);
            if (Entity.Map.CanBlockSeeTheSky(point.X, point.Y, point.Z))
            {
                _currentPath.PathLength = i;
                return;
            }
        }
    }
}
