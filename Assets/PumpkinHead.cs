/*
 * A hostile mob with a pumpkin for a head. It hunts the nearest player in reach and, from up to 10
 * blocks away, throws pumpkin heads (PumpkinHeadHead) at its target; a hit deals its AttackPoints.
 * It strikes back at whoever hurts it.
 */
using System.Collections.Generic;
using Assets.Scripts.Tools;
using UnityEngine;

public class PumpkinHead : EntityMob, IRangedAttackMob
{
    private const float AttackDistance = 10f;

    protected override void AwakeInternal()
    {
        _idleAnimations = new List<IAnimation>
        {
            new SimpleIdleAnimation("Idle"),
        };
        AttackAnimation = new List<IAnimation>
        {
            new AttackSimpleAnimation(),
        };

        base.AwakeInternal();

        MoveSpeed = 0.25f;
        Tasks.AddTask(1, new EntityAiSwimming(this));
        Tasks.AddTask(2, new EntityAiArrowAttack(this, MoveSpeed, 20, 60, AttackDistance));
        Tasks.AddTask(3, new EntityAiWander(this, MoveSpeed));
        Tasks.AddTask(4, new EntityAiWatchClosest(this, typeof(Player), 6f));
        Tasks.AddTask(5, new EntityAiLookIdle(this));
        TargetTasks.AddTask(1, new EntityAiHurtByTarget(this, false));
        TargetTasks.AddTask(2, new EntityAiNearestAttackableTarget(this, typeof(Player), 16f, 0, true));
    }

    /// <summary>
    /// Throws a head from its own head height toward the target's eyes, aimed higher by a fifth of
    /// the distance to make up for the fall on the way.
    /// </summary>
    public void AttackEntityWithRangedAttack(LivingEntity livingEntity)
    {
        var origin = Position + Vector3.up * (Height * 0.9f);
        var direction = livingEntity.Position + Vector3.up * livingEntity.EyeHeight - origin;
        direction.y += Mathf.Sqrt(direction.x * direction.x + direction.z * direction.z) * 0.2f;

        var chunk = Map.GetChunk(Chunk.ToChunkPosition(Vector3i.Unity2MapPosition(origin)));
        var head = (PumpkinHeadHead)EntityList.Instance.Instantiate("PumpkinHeadHead", origin, chunk);
        head.Initialize(ItemSet.Instance[BlockSet.PumpkinId], this, new Ray(origin, direction));

        Model.Play(AttackAnimation.GetRandomItem().GetAnimation());
        PlayAttackSound();
    }

    public override int MaxHealth
    {
        get { return 20; }
    }

    public override string Id
    {
        get { return "PumpkinHead"; }
    }

    public override int AttackPoints
    {
        get { return 2; }
    }
}
