/*
 * Rock-material block with no behaviour beyond the base Block.
 */
using UnityEngine;

public class NetherrackBlock : Block
{
    public NetherrackBlock(byte id) : base(id, BlockMaterial.Rock)
    {
    }
}
