/*
 * A sword tool with base damage 4. It mines any block at a flat 1.5 strength and wears the
 * opposite way to ItemTool: it loses 2 durability per broken block with nonzero hardness and 1 per
 * entity hit.
 */
using protocol;

internal class ItemSword : ItemTool
{
    public ItemSword(byte id, ToolMaterial toolMaterial)
        : base(id, 4, toolMaterial)
    {
    }

    public override float GetStrengthVsBlock(Block block)
    {
        return 1.5F;
    }

    public override bool CanHarvestBlock(Block block)
    {
        return base.CanHarvestBlock(block);
    }

    public override bool OnBlockDestroyed(Map map, ItemStack itemStack, byte id, Vector3i position)
    {
        if (!UnityEngine.Mathf.Approximately(BlockSet.Instance[id].BlockHardness, 0.0F))
        {
            itemStack.DamageItem(2);
        }
        return true;
    }

    public override bool HitEntity(ItemStack itemStack, LivingEntity livingEntity, Player player)
    {
        itemStack.DamageItem(1);
        return true;
    }
}
