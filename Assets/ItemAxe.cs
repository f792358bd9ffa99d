/*
 * Axe tool that reports its material's efficiency against wood-material blocks and a fixed set of
 * block ids, and otherwise defers to the base tool.
 */
using System.Collections.Generic;

public class ItemAxe : ItemTool
{
    private static readonly HashSet<byte> BlocksEffectiveAgainst;

    public ItemAxe(byte id, ToolMaterial toolMaterial)
        : base(id, 3, toolMaterial)
    {
    }

    /// <summary>
    /// Runs once before the class is first used, so the shared set is filled before any strength
    /// query.
    /// </summary>
    static ItemAxe()
    {
        var items = new HashSet<byte>();
        items.Add(BlockSet.WoodenPlanksId);
        items.Add(BlockSet.BookshelfId);
        items.Add(BlockSet.WoodId);

        items.Add(BlockSet.ChestId);
        items.Add(BlockSet.DoubleSlabId);
        items.Add(BlockSet.SlabId);
        items.Add((byte)86);

        BlocksEffectiveAgainst = items;
    }

    /// <summary>
    ///   Gets how strong the item is agains the specified block type
    /// </summary>
    public override float GetStrengthVsBlock(Block block)
    {
        if (block != null)
        {
            // Either the wood material or membership in the set is enough; a null block skips both
            // checks and gets the base result.
            if (block.Material == BlockMaterial.Wood || BlocksEffectiveAgainst.Contains(block.Id))
            {
                return ToolMaterial.EfficiencyOnProperMaterial;
            }
        }
        return base.GetStrengthVsBlock(block);
    }
}
