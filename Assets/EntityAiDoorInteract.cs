/*
 * Base for tasks that act on a door in a walking entity's way. It starts when the entity has
 * bumped into something while following a path and finds a door among the next path points
 * within 1.5 blocks sideways, or else one level above the entity's feet. EntityPosX/Y/Z hold that
 * door's block and TargetDoor its block. The task ends once the entity has passed the door, that
 * is, once the door lies behind it compared with where it stood when the task started.
 */
public abstract class EntityAiDoorInteract : EntityAIBase
{
    private const float DoorReachSqr = 2.25f;

    protected LivingEntity LivingEntity;
    protected int EntityPosX;
    protected int EntityPosY;
    protected int EntityPosZ;
    protected DoorBlock TargetDoor;

    private bool _hasStoppedDoorInteraction;
    private float _entityPositionX;
    private float _entityPositionZ;

    protected EntityAiDoorInteract(LivingEntity livingEntity)
    {
        LivingEntity = livingEntity;
    }

    public override bool ShouldExecute()
    {
        if (!LivingEntity.IsCollidedHorizontally) return false;

        var path = LivingEntity.PathNavigate.Path;
        if (path == null || path.IsFinished) return false;

        var count = System.Math.Min(path.CurrentPathIndex + 2, path.PathLength);
        for (var i = 0; i < count; i++)
        {
            var point = path.GetPathPointFromIndex(i);
            EntityPosX = point.X;
            EntityPosY = point.Y + 1;
            EntityPosZ = point.Z;
            if (LivingEntity.GetDistanceSqr(EntityPosX, LivingEntity.Position.y, EntityPosZ) > DoorReachSqr) continue;

            TargetDoor = FindUsableDoor(EntityPosX, EntityPosY, EntityPosZ);
            if (TargetDoor != null) return true;
        }

        var feet = Vector3i.Unity2MapPosition(LivingEntity.Position);
        EntityPosX = feet.x;
        EntityPosY = feet.y + 1;
        EntityPosZ = feet.z;
        TargetDoor = FindUsableDoor(EntityPosX, EntityPosY, EntityPosZ);
        return TargetDoor != null;
    }

    public override bool ContinueExecuting()
    {
        return !_hasStoppedDoorInteraction;
    }

    public override void StartExecuting()
    {
        _hasStoppedDoorInteraction = false;
        _entityPositionX = EntityPosX - LivingEntity.Position.x;
        _entityPositionZ = EntityPosZ - LivingEntity.Position.z;
    }

    public override void UpdateTask()
    {
        var toDoorX = EntityPosX - LivingEntity.Position.x;
        var toDoorZ = EntityPosZ - LivingEntity.Position.z;
        if (_entityPositionX * toDoorX + _entityPositionZ * toDoorZ < 0f)
        {
            _hasStoppedDoorInteraction = true;
        }
    }

    private DoorBlock FindUsableDoor(int x, int y, int z)
    {
        return MapInstance.GetBlock(x, y, z) as DoorBlock;
    }
}
