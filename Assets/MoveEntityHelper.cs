/*
 * Steers a living entity toward a point on each AI tick. SetMoveTo stores the point and speed;
 * while steering is on, OnUpdate turns the entity with a coroutine and feeds the speed into
 * MoveStrafing until the entity is within one block horizontally, and then it clears the
 * navigator's path. Stop ends steering and stops the model's animation.
 */
using System.Collections;
using UnityEngine;

public class MoveEntityHelper
{
    private const int RotationSpeed = 180;

    private readonly LivingEntity _entity;
    private Vector3 _position;
    public float Speed { get; private set; }
    public bool IsUpdate { get; private set; }

    /// <summary>
    /// True while a Rotate coroutine runs, so OnUpdate never starts a second one.
    /// </summary>
    private bool _startMoving;

    public MoveEntityHelper(LivingEntity entity)
    {
        _entity = entity;
        _position = entity.Position;
    }

    public void SetMoveTo(float x, float y, float z, float speed)
    {
        _position.Set(x, y, z);
        Speed = speed;
        IsUpdate = true;
    }

    public void SetMoveTo(Vector3 destination, float speed)
    {
        _position.Set(destination.x, destination.y, destination.z);
        Speed = speed;
        IsUpdate = true;
    }

    public void Stop()
    {
        IsUpdate = false;
        _entity.Model.Stop();
    }

    /// <summary>
    /// Turns the yaw toward the target at 180 degrees per second, one step per frame, until a step
    /// no longer changes it, then snaps to the exact rotation.
    /// </summary>
    private IEnumerator Rotate(Vector3 newRotation)
    {
        _startMoving = true;
        float currentY = _entity.Rotation.y;
        float targetY = newRotation.y;
        float lastY;
        do
        {
            lastY = currentY;
            currentY = Mathf.MoveTowardsAngle(currentY, targetY, RotationSpeed * Time.deltaTime);
            _entity.Rotation = new Vector3(newRotation.x, currentY, newRotation.z);
            yield return new WaitForEndOfFrame();
        } while (!Mathf.Approximately(lastY, currentY));
        _entity.Rotation = newRotation;
        _startMoving = false;
    }

    private IEnumerator StopMoving()
    {
        _entity.MoveStrafing = 0;
        yield return null;
    }

    public void OnUpdate()
    {
        // Reset on every tick, so the entity moves only while steering is on and it is still away
        // from the target.
        _entity.MoveStrafing = 0;
        if (_entity == null) return;

        if (IsUpdate)
        {
            var moveX = _position.x - _entity.Position.x;
            var moveZ = _position.z - _entity.Position.z;
            // Squared horizontal distance; height is ignored. Offsets of 0.6 and 0.6 give 0.72,
            // which is below 1 and counts as arrival.
            float distance = moveX * moveX + moveZ * moveZ;
            if (distance >= 1f)
            {
                Vector3 euler = Quaternion.LookRotation(_position - _entity.Position).eulerAngles;
                Vector3 newRotation = new Vector3(0f, euler.y, 0f);
                _entity.MoveStrafing = Speed;
                if (!_startMoving)
                {
                    _entity.StartCoroutine(Rotate(newRotation));
                }

                if (!_entity.Model.IsPlaying("Walk"))
                {
                    _entity.Model.Play("Walk", _entity.SpeedModifier, true);
                }
            }
            else
            {
                _entity.MoveStrafing = 0;
                _entity.PathNavigate.ClearPathEntity();
            }
        }
    }

    /// <summary>
    /// Moves from min toward max by at most angle degrees along the short way: min 10, max 100,
    /// angle 30 gives 40.
    /// </summary>
    private float LimitAngle(float min, float max, float angle)
    {
        var num = WrapAngleTo180(max - min);
        if (num > angle) num = angle;
        if (num < -angle) num = -angle;
        return min + num;
    }

    /// <summary>
    /// Brings an angle into [-180, 180): 270 becomes -90 and -190 becomes 170.
    /// </summary>
    private float WrapAngleTo180(float angle)
    {
        angle %= 360f;
        if ((double)angle >= 180)
            angle -= 360f;
        if ((double)angle < -180)
            angle += 360f;
        return angle;
    }
}
