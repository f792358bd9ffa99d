/*
 * Sends the mob toward a random block found by RandomPositionGenerator, passing the zero vector as
 * the reference point. The task does not start when no block is found and lasts while the
 * navigator still has a path.
 */
using UnityEngine;

public class EntityAiMoveTowardsRestriction : EntityAIBase
{
    readonly Mob _entity;
    float _movePosX;
    float _movePosY;
    float _movePosZ;
    readonly float _movementSpeed;

    public EntityAiMoveTowardsRestriction(Mob creatureEntity, float speed)
    {
      _entity = creatureEntity;
      _movementSpeed = speed;
      MutexBits = 1;
    }

    public override bool ShouldExecute()
    {
      Vector3? vec3 = RandomPositionGenerator.FindRandomTargetBlockTowards(_entity, 16, 7, default(Vector3));
      if (!vec3.HasValue)
      {
        return false;
      }
      // The coordinates found here are kept for StartExecuting.
      _movePosX = vec3.Value.x;
      _movePosY = vec3.Value.y;
      _movePosZ = vec3.Value.z;
		  return true;
    }

    public override bool ContinueExecuting()
    {
      { return !_entity.PathNavigate.NoPath(); }
    }

    public override void StartExecuting()
    {
      _entity.PathNavigate.TryMoveToXYZ(_movePosX, _movePosY, _movePosZ, _movementSpeed);
    }

}
