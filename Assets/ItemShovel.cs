/*
 * A shovel tool. It mines the listed blocks at its material's proper-material efficiency and
 * everything else at the base tool speed, and it can harvest snow or any block of Ground material.
 */
using System.Collections.Generic;

public class ItemShovel : ItemTool
{
    private static readonly HashSet<byte> BlocksEffectiveAgainst = new HashSet<byte>
        {
            (byte)BlockSet.SandId,
	    	(byte)BlockSet.DirtId,
            (byte)BlockSet.DirtWithGrassId,
            (byte)BlockSet.GravelId,
            (byte)BlockSet.ClayBlockId,
            (byte)BlockSet.SnowId,
            (byte)BlockSet.SnowBlockId,
            (byte)BlockSet.IceId,
            (byte)BlockSet.SoulSandId,
            (byte)BlockSet.SnowId,
        };
    
    public ItemShovel(byte id, ToolMaterial toolMaterial)
        : base(id, 1, toolMaterial)
    {
    }

    /// <summary>
    /// Blocks outside the set fall through to ItemTool, which returns 1.
    /// </summary>
    public override float GetStrengthVsBlock(Block block)
    {
        if (BlocksEffectiveAgainst.Contains(block.Id))
        {
            return ToolMaterial.EfficiencyOnProperMaterial;
        }
        return base.GetStrengthVsBlock(block);
    }

    public override bool CanHarvestBlock(Block block)
    {
        if (block.Id == (byte)BlockSet.SnowId || block.Material == BlockMaterial.Ground)
        {
            return true;
        }
        return block.Id == (byte)BlockSet.SnowId;
    }
}
