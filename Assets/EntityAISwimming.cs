/*
 * Keeps an entity afloat: while it is in water each update jumps with 80% chance, and the
 * constructor lets its path navigator plan through water.
 */
using UnityEngine;

public class EntityAiSwimming : EntityAIBase
{
    private readonly LivingEntity _entity;

    public EntityAiSwimming(LivingEntity livingEntity)
    {
        _entity = livingEntity;
        MutexBits = 4;
        livingEntity.PathNavigate.CanSwim = true;
    }

    public override bool ShouldExecute()
    {
        return _entity.IsInWater;
    }

    public override void UpdateTask()
    {
        if (Random.Range(0f, 1f) < 0.8f)
        {
            _entity.DoJump();
        }
    }
}
