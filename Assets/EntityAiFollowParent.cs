/*
 * Keeps a young animal near a grown one of its kind: the closest adult within 8 blocks sideways
 * and 4 up or down whose type the young one is (a Piglet follows a Pig). The task starts when that
 * adult is 3 or more blocks away and lasts while it stays alive and between 3 and 16 blocks away,
 * re-pathing to it every 10 ticks. It ends when the young one grows up.
 */
using System.Collections.Generic;

public class EntityAiFollowParent : EntityAIBase
{
    private const float MinDistanceSqr = 9f;
    private const float MaxDistanceSqr = 256f;
    private const int RepathTicks = 10;

    private readonly AnimalEntity _childAnimal;
    private readonly float _speed;
    private AnimalEntity _parentAnimal;
    private int _delayCounter;

    public EntityAiFollowParent(AnimalEntity animal, float speed)
    {
        _childAnimal = animal;
        _speed = speed;
    }

    public override bool ShouldExecute()
    {
        if (_childAnimal.GrowingAge >= 0) return false;

        List<Entity> entities = MapInstance.GetEntitiesWithinAABB(typeof(AnimalEntity), _childAnimal.BoundingBox.Expand(8f, 4f, 8f));
        AnimalEntity closest = null;
        var closestDistance = float.MaxValue;
        for (var i = 0; i < entities.Count; i++)
        {
            var animal = (AnimalEntity)entities[i];
            if (animal.GrowingAge < 0 || !animal.GetType().IsInstanceOfType(_childAnimal)) continue;

            var distance = _childAnimal.GetDistanceSqrToEntity(animal);
            if (distance <= closestDistance)
            {
                closestDistance = distance;
                closest = animal;
            }
        }

        if (closest == null || closestDistance < MinDistanceSqr) return false;

        _parentAnimal = closest;
        return true;
    }

    public override bool ContinueExecuting()
    {
        if (_childAnimal.GrowingAge >= 0) return false;
        if (_parentAnimal == null || !_parentAnimal.IsEntityAlive) return false;

        var distance = _childAnimal.GetDistanceSqrToEntity(_parentAnimal);
        return distance >= MinDistanceSqr && distance <= MaxDistanceSqr;
    }

    public override void StartExecuting()
    {
        _delayCounter = 0;
    }

    public override void ResetTask()
    {
        _parentAnimal = null;
    }

    public override void UpdateTask()
    {
        // EntityAITasks may still update the task on the tick it was reset.
        if (_parentAnimal == null) return;
        if (--_delayCounter > 0) return;

        _delayCounter = RepathTicks;
        _childAnimal.PathNavigate.TryMoveToEntityLiving(_parentAnimal, _speed);
    }
}
