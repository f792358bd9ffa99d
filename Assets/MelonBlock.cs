/*
 * Pumpkin-material block dropping 3 to 7 of item 234, as Random.Range(0, 5) yields 0 to 4.
 */
using UnityEngine;

internal class MelonBlock : Block
{
    public MelonBlock(byte id) : base(id, BlockMaterial.Pumpkin)
    {
    }
    public override byte IdDropped(byte blockMetaData)
    {
        return 234;
    }

    public override int QuantityDropped()
    {
        return 3 + Random.Range(0, 5);
    }
}
