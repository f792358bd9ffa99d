/*
 * Makes a grounded creature jump at its attack target when it is 2 to 4 units away, with one
 * chance in five per check. The task keeps running until the creature lands.
 */
using UnityEngine;

public class EntityAiLeapAtTarget : EntityAIBase
{
    readonly LivingEntity _leaper;
    LivingEntity _leapTarget;
    readonly float _leapMotionY;

    public EntityAiLeapAtTarget(LivingEntity livingEntity, float speed)
    {
      _leaper = livingEntity;
      _leapMotionY = speed;
      MutexBits = 5;
    }

    public override bool ShouldExecute()
    {
      _leapTarget = _leaper.AttackTarget;
      if (_leapTarget == null)
      {
        return false;
      }
      float distance = _leaper.GetDistanceSqrToEntity(_leapTarget);
      return distance >= 4.0 && distance <= 16.0 && _leaper.IsGrounded && Random.Range(0, 5) == 0;
    }

    public override bool ContinueExecuting()
    {
      { return !_leaper.IsGrounded; }
    }

    public override void StartExecuting()
    {
      float deltaX = _leapTarget.Position.x - _leaper.Position.x;
      float deltaZ = _leapTarget.Position.z - _leaper.Position.z;
      float distance = (float) Mathf.Sqrt(deltaX *  deltaX+ deltaZ *  deltaZ);
      // Adds a push of 0.4 toward the target plus another 20% of the current motion; a target 3
      // east and 4 north adds 0.24 and 0.32 before that carry-over.
      _leaper.Motion.x += deltaX / distance * 0.5f * 0.8f + _leaper.Motion.x* 0.2f;
      _leaper.Motion.z += deltaZ / distance * 0.5f * 0.8f + _leaper.Motion.z* 0.2f;
      _leaper.Motion.y = _leapMotionY;
    }

}
