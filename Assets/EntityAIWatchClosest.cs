/*
 * Turns an entity's head toward a nearby entity of a chosen type for a while. UpdateTask rotates
 * the Head transform toward the target with smoothed, clamped angles, and ResetTask starts a
 * coroutine on the watcher that eases the head back to its default rotation. MutexBits 2 lets it
 * run alongside tasks using bit 1.
 */
using System;
using System.Collections;
using Assets.Scripts.Tools;
using UnityEngine;

public class EntityAiWatchClosest : EntityAIBase
{
    private readonly LivingEntity _watcher;
    protected LivingEntity ClosestEntity;
    private readonly float _distance;
    private int _lookTime;
    private readonly float _possibility;
    private readonly Type _watchedClassType;
    private readonly float _sqrDistance;
    private float _headYRotationVelocity;
    private float _headZRotationVelocity;

    public EntityAiWatchClosest(LivingEntity livingEntity, Type classType, float distance)
    {
        _watcher = livingEntity;
        _watchedClassType = classType;
        _distance = distance;
        _sqrDistance = _distance * _distance;
        // A 2% chance per ShouldExecute call.
        _possibility = 0.02f;
        MutexBits = 2;
    }

    //quaternion adding two axis rotation "YZ" to "ZY"
    private static readonly Quaternion HeadRotorOffset = Quaternion.FromToRotation(Vector3.forward, Vector3.right);

    public override bool ShouldExecute()
    {
        if (UnityEngine.Random.Range(0f, 1f) >= _possibility)
            return false;

        // The player is handled by a direct distance test against the single Player.Instance;
        // other types are searched in the watcher's bounds grown by the distance sideways and 3
        // vertically, and a non-living result becomes null through the as cast.
        if (_watchedClassType == typeof(Player))
            ClosestEntity = _watcher.GetDistanceSqrToEntity(Player.Instance) < _sqrDistance
            ? Player.Instance : null;
        else
            ClosestEntity =
                MapInstance.FindNearestEntityWithinAABB(_watchedClassType,
                _watcher.BoundingBox.Expand(_distance, 3, _distance), _watcher) as LivingEntity;

        return ClosestEntity != null;
    }

    public override bool ContinueExecuting()
    {
        return ClosestEntity != null
               && !(!ClosestEntity.IsEntityAlive
               || _watcher.GetDistanceSqrToEntity(ClosestEntity) > _sqrDistance
               || _lookTime <= 0);
    }

    public override void StartExecuting()
    {
        Logger.Log(Logger.LogComponents.Mobs, "Start EntityAiWatchClosest: " + _watcher.name);

        // Random.Range with ints excludes the upper bound, so the look lasts 100 to 139 UpdateTask
        // calls.
        _lookTime = 100 + UnityEngine.Random.Range(0, 40);
    }

    public override void ResetTask()
    {
        _watcher.StartCoroutine(ReturnHead());
        ClosestEntity = null;
    }

    private IEnumerator ReturnHead()
    {
        if (ClosestEntity == null)
            yield return null;

        _headYRotationVelocity = 0;
        _headZRotationVelocity = 0;

        var localHeadRotation = _watcher._defaultHeadRotation;
        var countTick = 10;

        // Eases y and z toward the clamped default angles for at most 10 frames, stopping early
        // only when the head rotation matches the default exactly, then snaps to the default.
        do
        {
            countTick--;
            var rotationAngles = localHeadRotation.eulerAngles;
            rotationAngles = new Vector3(rotationAngles.x, Tools.ClampAngle(rotationAngles.y, 70),
                Tools.ClampAngle(rotationAngles.z, 85));

            var yRot = _watcher.Head.localRotation.eulerAngles.y;
            yRot = Mathf.SmoothDampAngle(yRot, rotationAngles.y, ref _headYRotationVelocity, 0.1f, 250);

            var zRot = _watcher.Head.localRotation.eulerAngles.z;
            zRot = Mathf.SmoothDampAngle(zRot, rotationAngles.z, ref _headZRotationVelocity, 0.1f, 250);
            _watcher.Head.localRotation = Quaternion.Euler(rotationAngles.x, yRot, zRot);
            yield return new WaitForEndOfFrame();
        } while (localHeadRotation != _watcher.Head.localRotation && countTick > 0);

        _watcher.Head.localRotation = _watcher._defaultHeadRotation;
    }

    public override void UpdateTask()
    {
        if (ClosestEntity == null) return;
        if (_watcher.Head == null || _watcher.Head.parent == null) return;

        // Direction to the target is put in the head parent's local space so it matches
        // Head.localRotation, then turned by HeadRotorOffset.
        var lookRot = (ClosestEntity != null) ? Quaternion.LookRotation(_watcher.Head.parent.InverseTransformDirection(ClosestEntity.transform.position - _watcher.Head.position)) : _watcher._defaultHeadRotation;
        lookRot *= HeadRotorOffset;
        var rotationAngles = lookRot.eulerAngles;
        // Pitch x is applied directly; y is limited to 70 and z to 85 by ClampAngle and both are
        // smoothed from the current head angles with time 0.1 and max speed 250, the velocity
        // fields carrying over between calls.
        rotationAngles = new Vector3(rotationAngles.x, Tools.ClampAngle(rotationAngles.y, 70), Tools.ClampAngle(rotationAngles.z, 85));
        var yRot = _watcher.Head.localRotation.eulerAngles.y;
        yRot = Mathf.SmoothDampAngle(yRot, rotationAngles.y, ref _headYRotationVelocity, 0.1f, 250);
        var zRot = _watcher.Head.localRotation.eulerAngles.z;
        zRot = Mathf.SmoothDampAngle(zRot, rotationAngles.z, ref _headZRotationVelocity, 0.1f, 250);
        _watcher.Head.localRotation = Quaternion.Euler(rotationAngles.x, yRot, zRot);

        _lookTime--;
    }
}
