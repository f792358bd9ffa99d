/*
 * A tool that shears an adult, not-yet-sheared sheep when used on it and reports success.
 * Otherwise it defers to the base item behaviour. Its durability is set to 238.
 */
using protocol;
using UnityEngine;

public class ItemShears : ItemTool
{

    public ItemShears(byte id) : base(id, 1, ToolMaterial.Custom)
    {
        MaxDurability = 238;
    }

    public override bool OnItemUse(Map map, ItemStack itemStack, Entity entity)
    {
        var sheep = entity as Sheep;
        if (sheep != null && !sheep.IsSheared && !sheep.IsChild)
        {
            sheep.Shear();
            return true;
        }
        else
        {
            return base.OnItemUse(map, itemStack, entity);
        }
    }
}
