/*
 * A farm cow: wanders, flees when hurt, follows a player holding wheat and breeds on wheat into a
 * Calf. An empty bucket used on it gives milk (ItemBucket). Killed, it drops raw beef and leather.
 */
using System.Collections.Generic;
using UnityEngine;

public class Cow : AnimalEntity
{
    public Cow()
    {
        SetSize(0.9f, 1.3f);
    }

    protected override void AwakeInternal()
    {
        _idleAnimations = new List<IAnimation>
        {
            new SimpleIdleAnimation("Idle"),
        };
        LuringItemId = BlockSet.WheatId;

        base.AwakeInternal();

        MoveSpeed = 0.2f;
        PathNavigate.AvoidsWater = true;
        Tasks.AddTask(0, new EntityAiSwimming(this));
        Tasks.AddTask(1, new EntityAiPanic(this, MoveSpeed * 1.9f));
        Tasks.AddTask(2, new EntityAiMate(this, MoveSpeed));
        Tasks.AddTask(3, new EntityAiTempt(this, MoveSpeed * 1.25f, BlockSet.WheatId, false));
        Tasks.AddTask(5, new EntityAiWander(this, MoveSpeed));
        Tasks.AddTask(6, new EntityAiWatchClosest(this, typeof(Player), 6f));
        Tasks.AddTask(7, new EntityAiLookIdle(this));
    }

    public override AgeableEntity CreateChild(AgeableEntity ageableEntity)
    {
        return MobGenerator.ForceSpawnMob(EntityList.Instance.MobPrefabs.Calf, Position) as AgeableEntity;
    }

    public override List<ItemStack> GetLoot()
    {
        var loot = base.GetLoot();
        var leather = Random.Range(0, 3);
        if (leather > 0)
        {
            loot.Add(new ItemStack(BlockSet.LeatherId, (byte)leather));
        }
        loot.Add(new ItemStack(BlockSet.RawBeefId, (byte)Random.Range(1, 4)));
        return loot;
    }

    public override int MaxHealth
    {
        get { return 10; }
    }

    public override string Id
    {
        get { return "Cow"; }
    }
}
