/*
 * A farm sheep: wanders, flees when hurt, follows a player holding wheat, breeds on wheat into a
 * Lamb and now and then eats grass, which grows its wool back. Shears take the wool of an adult
 * (Harvested drops GetResources: one to three wool) and its model shows it shaved. Killed, it
 * drops one wool unless shorn.
 */
using System.Collections.Generic;
using UnityEngine;

public class Sheep : AnimalEntity
{
    private bool _isSheared;

    public Sheep()
    {
        SetSize(0.9f, 1.3f);
    }

    protected override void AwakeInternal()
    {
        _idleAnimations = new List<IAnimation>
        {
            new SimpleIdleAnimation("Idle"),
        };
        _eatAnimation = new ComplexIdleAnimation("Eat");
        LuringItemId = BlockSet.WheatId;

        base.AwakeInternal();

        MoveSpeed = 0.23f;
        PathNavigate.AvoidsWater = true;
        Tasks.AddTask(0, new EntityAiSwimming(this));
        Tasks.AddTask(1, new EntityAiPanic(this, MoveSpeed * 1.65f));
        Tasks.AddTask(2, new EntityAiMate(this, MoveSpeed));
        Tasks.AddTask(3, new EntityAiTempt(this, MoveSpeed * 1.1f, BlockSet.WheatId, false));
        Tasks.AddTask(5, new EntityAiEatGrass(this));
        Tasks.AddTask(6, new EntityAiWander(this, MoveSpeed));
        Tasks.AddTask(7, new EntityAiWatchClosest(this, typeof(Player), 6f));
        Tasks.AddTask(8, new EntityAiLookIdle(this));
    }

    public bool IsSheared
    {
        get { return _isSheared; }
        private set
        {
            _isSheared = value;
            ((SheepModel)Model).IsShaved = value;
        }
    }

    public void Shear()
    {
        IsSheared = true;
        OnHarvested();
    }

    public override List<ItemStack> GetResources()
    {
        return new List<ItemStack> { new ItemStack(BlockSet.WoolId, (byte)Random.Range(1, 4)) };
    }

    public override List<ItemStack> GetLoot()
    {
        var loot = base.GetLoot();
        if (!IsSheared)
        {
            loot.Add(new ItemStack(BlockSet.WoolId, 1));
        }
        return loot;
    }

    public override void EatGrassBonus()
    {
        base.EatGrassBonus();
        if (IsSheared)
        {
            IsSheared = false;
        }
    }

    public override AgeableEntity CreateChild(AgeableEntity ageableEntity)
    {
        return MobGenerator.ForceSpawnMob(EntityList.Instance.MobPrefabs.Lamb, Position) as AgeableEntity;
    }

    public override int MaxHealth
    {
        get { return 8; }
    }

    public override string Id
    {
        get { return "Sheep"; }
    }
}
