/*
 * Ground-material block that drops id 3 instead of itself.
 */
using UnityEngine;

internal class MyceliumBlock : Block
{
    public MyceliumBlock(byte id) : base(id, BlockMaterial.Ground)
    {
    }

    public override byte IdDropped(byte blockMetaData)
    {
        return 3;
    }
}
