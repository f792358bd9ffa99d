/*
 * Pairs an animal in love with the closest willing partner nearby and walks it over. A young one
 * is spawned after a 60-tick delay if the two are close enough at that moment. MutexBits stays at
 * its default of 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class EntityAiMate : EntityAIBase
{
    readonly AnimalEntity _animal;
    AnimalEntity _targetMate;
    int _spawnBabyDelay;
    readonly float _moveSpeed;
    
    public EntityAiMate(AnimalEntity animal, float speed)
    {
      _animal = animal;
      _moveSpeed = speed;
    }

    public override bool ShouldExecute()
    {
      if (!_animal.IsInLove)
      {
        return false;
      }
      _targetMate = GetNearbyMate();
      return _targetMate != null;
    }

    AnimalEntity GetNearbyMate()
    {
      // Candidates come from the animal's box widened by 8 in each direction, and the closest one
      // that CanMateWith accepts is kept.
      List<Entity> entities = MapInstance.GetEntitiesWithinAABB(typeof(AnimalEntity), _animal.BoundingBox.Expand(8, 8, 8));
      float totalDistance = float.MaxValue;
      AnimalEntity closestMate = null;
      for (int i = 0; i < entities.Count; i++)
      {
        AnimalEntity animal = entities[i] as AnimalEntity;
        if (animal != null && _animal.CanMateWith(animal) && _animal.GetDistanceSqrToEntity(animal) < totalDistance)
        {
          closestMate = animal;
          totalDistance = _animal.GetDistanceSqrToEntity(animal);
        }
      }
      return closestMate;
    }

    /// <summary>
    /// The delay check ends the task once 60 ticks have passed, so birth can only happen on the
    /// tick the counter reaches 60.
    /// </summary>
    public override bool ContinueExecuting()
    {
      { return _targetMate != null && _targetMate.IsEntityAlive && _targetMate.IsInLove && _spawnBabyDelay < 60; }
    }

    public override void UpdateTask()
    {
      if (_targetMate == null)
      {
        return;
      }
      _animal.LookHelper.SetLookPositionWithEntity(_targetMate, 10.0f, 0.0f);
      if (_targetMate == null)
      {
        return;
      }
      _animal.PathNavigate.TryMoveToEntityLiving(_targetMate, _moveSpeed);
      _spawnBabyDelay++;
      // Birth needs the pair within 3 units (squared 9); if they are farther apart on that tick,
      // the task ends and ResetTask zeroes the delay.
      if (_spawnBabyDelay >= 60 && _animal.GetDistanceSqrToEntity(_targetMate) < 9.0)
      {
        SpawnBaby();
      }
    }

    void SpawnBaby()
    {
      var child = _animal.CreateChild(_targetMate);
      // Growing ages are set only when CreateChild returns a child: 6000 for each parent and
      // -24000 for the young.
      if (child != null)
      {
        _animal.GrowingAge = 6000;
        _targetMate.GrowingAge = 6000;
        _animal.ResetInLove();
        _targetMate.ResetInLove();
        child.GrowingAge = -24000;
        _animal.SetBreedingParticlesEnabled(false);
        _targetMate.SetBreedingParticlesEnabled(false);

      }
    }

    public override void ResetTask()
    {
      _targetMate = null;
      _spawnBabyDelay = 0;
    }
}
