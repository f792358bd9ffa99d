/*
 * A farm pig: wanders, flees when hurt, follows a player holding a carrot and breeds on carrots
 * into a Piglet. Killed, it drops raw porkchops.
 */
using System.Collections.Generic;
using UnityEngine;

public class Pig : AnimalEntity
{
    public Pig()
    {
        // Size is set in the constructor, ahead of any AwakeInternal call.
        SetSize(0.9f, 0.9f);
    }

    protected override void AwakeInternal()
    {
        // Idle animations and the luring item are set before base.AwakeInternal(), and speed,
        // navigation and tasks after it.
        _idleAnimations = new List<IAnimation>
        {
            new SimpleIdleAnimation("Idle"),
        };
        LuringItemId = BlockSet.CarrotId;

        base.AwakeInternal();

        // Task speeds scale from this value: panic runs at 0.375, tempt at 0.3, and mate and
        // wander at 0.25.
        MoveSpeed = 0.25f;
        PathNavigate.AvoidsWater = true;
        Tasks.AddTask(0, new EntityAiSwimming(this));
        Tasks.AddTask(1, new EntityAiPanic(this, MoveSpeed * 1.5f));
        Tasks.AddTask(3, new EntityAiMate(this, MoveSpeed));
        Tasks.AddTask(4, new EntityAiTempt(this, MoveSpeed * 1.2f, BlockSet.CarrotId, false));
        Tasks.AddTask(6, new EntityAiWander(this, MoveSpeed));
        // Watches the closest player within 6 units.
        Tasks.AddTask(7, new EntityAiWatchClosest(this, typeof(Player), 6f));
        Tasks.AddTask(8, new EntityAiLookIdle(this));
    }

    public override AgeableEntity CreateChild(AgeableEntity ageableEntity)
    {
        // The piglet is force-spawned at this pig's position and returned as an AgeableEntity.
        return MobGenerator.ForceSpawnMob(EntityList.Instance.MobPrefabs.Piglet, Position) as AgeableEntity;
    }

    public override List<ItemStack> GetLoot()
    {
        var loot = base.GetLoot();
        // Random.Range with ints leaves out its upper bound, so one to three raw porkchops are
        // added to the base loot.
        loot.Add(new ItemStack(BlockSet.RawPorkchopId, (byte)Random.Range(1, 4)));
        return loot;
    }

    public override int MaxHealth
    {
        get { return 10; }
    }

    public override string Id
    {
        get { return "Pig"; }
    }
}
