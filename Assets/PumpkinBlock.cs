/*
 * Directional block on the Pumpkin material that stores its constructor's blockType flag in a
 * read-only field.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class PumpkinBlock : DirectionalBlock
{
    #region Fields

    private readonly bool _blockType;

    #endregion

    #region Constructor

    public PumpkinBlock(byte id, bool blockType) : base(id, BlockMaterial.Pumpkin)
    {
        _blockType = blockType;
    }

    #endregion
}
