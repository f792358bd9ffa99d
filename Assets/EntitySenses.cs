/*
 * Line-of-sight test for one entity, with per-target results cached in seen and unseen lists until
 * ClearSensingCache empties them.
 */
using System;
using System.Collections;
using UnityEngine;

public class EntitySenses
{
    private readonly LivingEntity _entity;
    private readonly ArrayList _seenEntities = new ArrayList();
    private readonly ArrayList _unseenEntities = new ArrayList();
    private static Map _mapInstance = Entity.Map;

    public EntitySenses(LivingEntity livingEntity)
    {
        _entity = livingEntity;
    }

    public void ClearSensingCache()
    {
        _seenEntities.Clear();
        _unseenEntities.Clear();
    }

    public bool CanSee(Entity targetEntity, bool check = false)
    {
        // Without check the test is skipped and the answer is always true.
        if (!check)
        {
            return true;
        }

        // Cached answers win even if either entity has moved since.
        if (_seenEntities.Contains(targetEntity))
        {
            return true;
        }

        if (_unseenEntities.Contains(targetEntity))
        {
            return false;
        }

        // Casts from eye height to eye height over the map's blocks; any block hit within the gap
        // between them means the target is not visible.
        var targetPosition = targetEntity.Position;
        targetPosition.y += targetEntity.EyeHeight;
        var sourcePosition = _entity.Position;
        sourcePosition.y += _entity.EyeHeight;
        var ray = new Ray(sourcePosition, (targetPosition - sourcePosition).normalized);
        var distance = Vector3.Distance(sourcePosition, targetPosition);
        var hitResult = RayBoxCollision.Raycast(_mapInstance, true, ray, distance);
        var canSee = !hitResult.HasValue;

        if (canSee)
        {
            _seenEntities.Add(targetEntity);
        }
        else
        {
            _unseenEntities.Add(targetEntity);
        }

        return canSee;
    }
}
