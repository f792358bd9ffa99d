using System.Collections.Generic;

public class ItemShovel : ItemTool
{
    private static readonly HashSet<byte> BlocksEffectiveAgainst = new HashSet<byte>
        {
            (byte)BlockSet.Type.Sand,
	    	(byte)BlockSet.Type.Dirt,
            (byte)BlockSet.Type.Grass,
            (byte)BlockSet.Type.Gravel,
            (byte)BlockSet.Type.Clay,
            (byte)BlockSet.Type.Snow,
            (byte)BlockSet.Type.SnowBlock,
            (byte)BlockSet.Type.Ice,
            (byte)BlockSet.Type.Soulsand,
            (byte)BlockSet.Type.Snow,
        };
    
    public ItemShovel(byte id, ToolMaterial toolMaterial)
        : base(id, 1, toolMaterial)
    {
    }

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
        if (block.Id == (byte)BlockSet.Type.Snow || block.Material == BlockMaterial.Ground)
        {
            return true;
        }
        return block.Id == (byte)BlockSet.Type.Snow;
    }
}
