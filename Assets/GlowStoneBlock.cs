/*
 * Block dropping 2 to 4 items, as Random.Range(0, 3) yields 0 to 2; its drop id comes from the
 * base.
 */
using UnityEngine;

public class GlowStoneBlock : Block
{
    public GlowStoneBlock(byte id, BlockMaterial material) : base(id, material)
    {
    }

    public override int QuantityDropped()
    {
        return 2 + Random.Range(0, 3);
    }

    public override byte IdDropped(byte blockMetaData)
    {
        return base.IdDropped(blockMetaData);
    }
}
