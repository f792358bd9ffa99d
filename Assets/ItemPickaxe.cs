/*
 * Pickaxe tool: it gives its material's efficiency against rock, iron, iron-door and anvil
 * materials plus a fixed set of block ids, and decides harvestability from the tool material's
 * mining level for specific ores and blocks before falling back to material rules.
 */
using System;
using System.Collections.Generic;

internal class ItemPickaxe : ItemTool
{
    private static readonly HashSet<byte> BlocksEffectiveAgainst;

    public ItemPickaxe(byte id, ToolMaterial toolMaterial)
        : base(id, 2, toolMaterial)
    {
    }

    /// <summary>
    /// Filled once before the class is first used.
    /// </summary>
    static ItemPickaxe()
    {
        var list = new HashSet<byte>();
        list.Add(BlockSet.StoneId);
        list.Add(BlockSet.DoubleSlabId);
        list.Add(BlockSet.SlabId);
        list.Add(BlockSet.CobbleId);
        list.Add(BlockSet.MossStoneId);

        list.Add(BlockSet.GoldBlockId);
        list.Add(BlockSet.IronBlockId);
        list.Add(BlockSet.DiamondBlockId);

        list.Add(BlockSet.GoldOreId);
        list.Add(BlockSet.IronOreId);
        list.Add(BlockSet.CoalOreId);
        list.Add(BlockSet.DiamondOreId);
        list.Add(BlockSet.RedstoneOreId);
        list.Add(BlockSet.LapisLazuliOreId);
        list.Add(BlockSet.LapisLazuliBlockId);
        list.Add(BlockSet.IceId);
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
            // A null block skips these checks and gets the base tool's result.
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
        // Expects a non-null block. Id rules come first, so a rock-material ore below its level
        // returns false instead of reaching the material check; for example, mining level 1
        // harvests iron ore but not gold ore.
        if (block.Id == BlockSet.ObsidianId) {
            // Obsidian needs a mining level of exactly 3.
            return ToolMaterial.MiningLevel == 3;
		}
		else if (block.Id == BlockSet.DiamondOreId || block.Id == BlockSet.DiamondBlockId) {
            return ToolMaterial.MiningLevel >= 2;
		}
		else if (block.Id == BlockSet.GoldBlockId || block.Id == BlockSet.GoldOreId) {
            return ToolMaterial.MiningLevel >= 2;
		}
		else if (block.Id == BlockSet.IronBlockId || block.Id == BlockSet.IronOreId) {
            return ToolMaterial.MiningLevel >= 1;
		}
		else if (block.Id == BlockSet.LapisLazuliBlockId || block.Id == BlockSet.LapisLazuliOreId) {
            return ToolMaterial.MiningLevel >= 1;
		}
		else if (block.Id == BlockSet.RedstoneOreId) {
            return ToolMaterial.MiningLevel >= 2;
        }

        // Any other rock, iron or iron-door material block can be harvested by any pickaxe;
        // everything else goes to the base class.
        if (block.Material == BlockMaterial.Rock){
            return true;
		}
        if (block.Material == BlockMaterial.IronDoor || block.Material == BlockMaterial.Iron){
            return true;
		}

        return base.CanHarvestBlock(block);
    }
}
