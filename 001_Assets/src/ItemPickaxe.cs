using System;
using System.Collections.Generic;

internal class ItemPickaxe : ItemTool
{
    private static readonly HashSet<byte> BlocksEffectiveAgainst;

    public ItemPickaxe(byte id, ToolMaterial toolMaterial)
        : base(id, 2, toolMaterial)
    {
    }

    static ItemPickaxe()
    {
        var list = new HashSet<byte>();
        list.Add(BlockIds.Stone);
        list.Add(BlockIds.Doublestep);
        list.Add(BlockIds.Slab);
        list.Add(BlockIds.Cobblestone);
        list.Add(BlockIds.Mossy_cobblestone);

        list.Add(BlockIds.Gold);
        list.Add(BlockIds.Iron);
        list.Add(BlockIds.Diamond);

        list.Add(BlockIds.Gold_ore);
        list.Add(BlockIds.Iron_ore);
        list.Add(BlockIds.Coal_ore);
        list.Add(BlockIds.Diamond_ore);
        list.Add(BlockIds.Redstone_ore);
        list.Add(BlockIds.Lapis_ore);
        list.Add(BlockIds.Lapis);
        list.Add(BlockIds.Ice);
        list.Add((byte)24);
        list.Add((byte)87);
        BlocksEffectiveAgainst = list;
    }

    /// <summary>
    ///   Gets how strong the item is agains the specified block type
    /// </summary>
    public override float GetStrengthVsBlock(Block block)
    {
        if (block != null)
        {
            if (block.Material == BlockMaterial.Rock || block.Material == BlockMaterial.Iron ||
                block.Material == BlockMaterial.IronDoor || block.Material == BlockMaterial.Anvil ||
                BlocksEffectiveAgainst.Contains(block.Id)) {

                    return ToolMaterial.EfficiencyOnProperMaterial;
            }
        }
        return base.GetStrengthVsBlock(block);
    }

    /// <summary>
    /// Is the heldItem capable of harvesting the block and dropping correspondent item?
    /// </summary>
    /// <param name="block">The block</param>
    public override bool CanHarvestBlock(Block block)
    {
        if (block.Id == BlockIds.Obsidian) {
            return ToolMaterial.MiningLevel == 3;
		}
		else if (block.Id == BlockIds.Diamond_ore || block.Id == BlockIds.Diamond) {
            return ToolMaterial.MiningLevel >= 2;
		}
		else if (block.Id == BlockIds.Gold || block.Id == BlockIds.Gold_ore) {
            return ToolMaterial.MiningLevel >= 2;
		}
		else if (block.Id == BlockIds.Iron || block.Id == BlockIds.Iron_ore) {
            return ToolMaterial.MiningLevel >= 1;
		}
		else if (block.Id == BlockIds.Lapis || block.Id == BlockIds.Lapis_ore) {
            return ToolMaterial.MiningLevel >= 1;
		}
		else if (block.Id == BlockIds.Redstone_ore) {
            return ToolMaterial.MiningLevel >= 2;
        }

        if (block.Material == BlockMaterial.Rock){
            return true;
		}
        if (block.Material == BlockMaterial.IronDoor || block.Material == BlockMaterial.Iron){
            return true;
		}

        return base.CanHarvestBlock(block);
    }
}
