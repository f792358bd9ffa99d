/*
 * Turns a living entity's head toward a target. A task calls SetLookPositionWithEntity on each AI
 * tick it wants the look; OnUpdateLook then turns the head toward the target's eyes by at most
 * the given yaw and pitch steps, within the same limits as EntityAiWatchClosest. Once no task asks
 * for a look any more, the head turns back the same way to its rest rotation. The head's rig faces
 * along its local x axis, so yaw is the local y angle and pitch the local z angle.
 */
using Assets.Scripts.Tools;
using UnityEngine;

public class LookEntityHelper
{
    private const float MaxHeadYaw = 70f;
    private const float MaxHeadPitch = 85f;

    /// <summary>
    /// Degrees per update by which the head turns back to rest.
    /// </summary>
    private const float ReturnStep = 10f;

    /// <summary>
    /// Turns a look rotation built around the forward axis into the head rig's x-forward one.
    /// </summary>
    private static readonly Quaternion HeadRotorOffset = Quaternion.FromToRotation(Vector3.forward, Vector3.right);

    private readonly LivingEntity _entity;
    private Entity _target;
    private float _maxYawStep;
    private float _maxPitchStep;
    private bool _isLooking;
    private bool _isReturning;

    public LookEntityHelper(LivingEntity livingEntity)
    {
        _entity = livingEntity;
    }

    public void SetLookPositionWithEntity(Entity entity, float maxYaw, float maxPitch)
    {
        _target = entity;
        _maxYawStep = maxYaw;
        _maxPitchStep = maxPitch;
        _isLooking = true;
    }

    public void OnUpdateLook()
    {
        var head = _entity.Head;
        if (head == null || head.parent == null) return;

        if (_isLooking)
        {
            _isLooking = false;
            _isReturning = true;
            var targetPosition = _target.Position;
            targetPosition.y += _target.EyeHeight;
            var lookRotation = Quaternion.LookRotation(head.parent.InverseTransformDirection(targetPosition - head.position)) * HeadRotorOffset;
            var angles = lookRotation.eulerAngles;
            TurnHead(head, new Vector3(angles.x, Tools.ClampAngle(angles.y, MaxHeadYaw), Tools.ClampAngle(angles.z, MaxHeadPitch)),
                _maxYawStep, _maxPitchStep);
        }
        else if (_isReturning)
        {
            if (TurnHead(head, _entity._defaultHeadRotation.eulerAngles, ReturnStep, ReturnStep))
            {
                head.localRotation = _entity._defaultHeadRotation;
                _isReturning = false;
            }
        }
    }

    /// <summary>
    /// Moves the head's yaw and pitch toward the angles by at most the steps; true once both are
    /// there.
    /// </summary>
    private static bool TurnHead(Transform head, Vector3 angles, float yawStep, float pitchStep)
    {
        var current = head.localRotation.eulerAngles;
        var yaw = Mathf.MoveTowardsAngle(current.y, angles.y, yawStep);
        var pitch = Mathf.MoveTowardsAngle(current.z, angles.z, pitchStep);
        head.localRotation = Quaternion.Euler(angles.x, yaw, pitch);
        return Mathf.Approximately(yaw, angles.y) && Mathf.Approximately(pitch, angles.z);
    }
}
