/*
 * Base class for tools with a stack size of 1. Durability comes from the ToolMaterial, and entity
 * damage is the base damage plus the material's DamageVsEntity; for example, a sword passes base
 * 4. Default mining strength is 1. Breaking a block with nonzero hardness costs 1 durability and
 * hitting an entity costs 2, both through ItemStack.DamageItem.
 */
using protocol;

public abstract class ItemTool : Item
{
    protected ItemTool(byte id, int baseDamage, ToolMaterial toolMaterial) : base(id)
    {
        ToolMaterial = toolMaterial;
        MaxDurability = toolMaterial.MaxDurability;
        MaxStackSize = 1;
        Damage = baseDamage + toolMaterial.DamageVsEntity;
    }

    public virtual int Damage { get; private set; }
    public ToolMaterial ToolMaterial { get; private set; }
    public virtual int Enchantability { get { return ToolMaterial.Enchantability; } }

    public override float GetStrengthVsBlock(Block block)
    {
        return 1;
    }

    public override int GetDamageVsEntity(Entity entity)
    {
        return Damage;
    }

    public override bool OnBlockDestroyed(Map map, ItemStack itemStack, byte id, Vector3i position)
    {
        if (!UnityEngine.Mathf.Approximately(BlockSet.Instance[id].BlockHardness, 0.0f))
        {
            itemStack.DamageItem(1);
        }
        return true;
    }

    public override bool HitEntity(ItemStack itemStack, LivingEntity livingEntity, Player player)
    {
        itemStack.DamageItem(2);
        return true;
    }
}
