/// <summary>
/// Adds breeding on top of the growth counter: a player hit with the breeding item starts a
/// 600-tick InLove countdown, kept only while GrowingAge is 0, and CanMateWith pairs two in-love
/// entities of the same runtime type.
/// </summary>
public abstract class AnimalEntity : AgeableEntity
{
    protected byte LuringItemId;

    protected AnimalEntity()
    {
    }

    public short InLove { get; set; }

    protected override void UpdateAiTick()
    {
        if (GrowingAge != 0)
        {
            InLove = 0;
        }

        base.UpdateAiTick();
    }

    public override void OnLivingUpdate()
    {
        base.OnLivingUpdate();

        if (GrowingAge != 0)
            InLove = 0;

        if (InLove > 0)
        {
            --InLove;

            if (InLove == 0)
                SetBreedingParticlesEnabled(false);
        }
    }

    public virtual bool IsBreedingItem(ItemStack itemStack)
    {
        return itemStack.ItemId == LuringItemId;
    }

    public void ResetInLove()
    {
        InLove = 0;
    }

    public bool IsInLove
    {
        get { return InLove > 0; }
    }

    public bool CanMateWith(AnimalEntity animalEntity)
    {
        return animalEntity != this &&
               animalEntity.GetType() == GetType() &&
               IsInLove && animalEntity.IsInLove;
    }

    public override void DamageEntity(int damage, Entity source = null)
    {
        if (Health <= 0) return;

        var equippedItem = Player.Instance.Inventory.CurrentItem;

        // A player hit with the breeding item never deals damage: it only clears the attack
        // target, and consumes one item and starts love when the entity is at age 0 and not
        // already in love.
        if (equippedItem != null && object.ReferenceEquals(source, Player.Instance) && IsBreedingItem(equippedItem))
        {
            if (GrowingAge == 0 && InLove <= 0)
            {
                Player.Instance.Inventory.CurrentItem.DecreaseItemCount(1);
                Player.Instance.Inventory.CheckInventoryItems();
                InLove = 600;
                SetBreedingParticlesEnabled(true);
            }

            EntityToAttack = null;

            return;
        }

        InLove = 0;
        base.DamageEntity(damage, source);
    }

    public override float GetBlockPathWeight(int x, int y, int z)
    {
        var blockBelow = Map.GetBlockData(x, y - 1, z);
        var currentBlock = Map.GetBlockData(x, y, z);

        // Grass below scores 10; otherwise the brighter of sky light plus the day offset and block
        // light maps to -0.5..0.5, e.g. level 15 gives 0.5 and level 6 gives -0.1.
        return blockBelow.Id == (int)BlockSet.DirtWithGrassId
            ? 10.0F
            : UnityEngine.Mathf.Max(new int[3] { 0, currentBlock.SkyLight + SunLightController.CurrentLightLevelOffset,
                currentBlock.BlockLight }) / 15f - 0.5F;
    }
}
