/*
 * Abstract block base that passes its id and material to Block and overrides QuantityDropped to
 * return zero.
 */
using UnityEngine;


public abstract class FluidBlock : Block
{
    #region Constructor

    protected FluidBlock(byte id, BlockMaterial blockMaterial) : base(id, blockMaterial)
    {
    }

    #endregion

    public override int QuantityDropped()
    {
        return 0;
    }
}
