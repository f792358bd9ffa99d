/*
 * Plain Block base for leaf blocks, passing id and material through unchanged.
 */
using UnityEngine;

public class LeavesBaseBlock : Block
{
    public LeavesBaseBlock(byte id, BlockMaterial material) : base(id, material)
    {
    }
}
