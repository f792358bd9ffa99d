/*
 * Leaf block with four variants selected by the low two bits of metadata, so higher bits are
 * ignored; e.g. metadata 6 gives 6 & 3 = 2, the BirchLeaves name and _textures[2]. Breaking it
 * drops nothing.
 */
using System.Collections.Generic;
using Assets.Scripts.Enums;
using UnityEngine;

public class LeavesBlock : LeavesBaseBlock
{
    #region Constructor

    public LeavesBlock(byte id) : base(id, BlockMaterial.Leaves)
    {
    }

    #endregion

    private readonly Rect[] _textures = new Rect[4];

    private static readonly string[] LeavesTypes =
        {
            LangResources.Blocks.OakLeaves, LangResources.Blocks.SpruceLeaves, LangResources.Blocks.BirchLeaves, LangResources.Blocks.JungleLeaves
        };

    /// <summary>
    /// Ignores tc and does not call the base; variants 0 and 2 share atlas cell (5, 3).
    /// </summary>
    public override void SetFaces(params byte[] tc)
    {
        _textures[0] = ConvertCoords(Atlas, 5, 3, 1.0f, 1.0f);
        _textures[1] = ConvertCoords(Atlas, 5, 8, 1.0f, 1.0f);
        _textures[2] = ConvertCoords(Atlas, 5, 3, 1.0f, 1.0f);
        _textures[3] = ConvertCoords(Atlas, 5, 12, 1.0f, 1.0f);
    }

    public override Rect GetFace(CubeFace face, CardinalDirections dir = CardinalDirections.North, byte metaData = 0)
    {
        // Masking keeps the index within 0 to 3, matching the four texture entries.
        int fmetaData = metaData & 3;
        return _textures.Length > fmetaData ? _textures[fmetaData] : _textures[0];
    }
    public override byte IdDropped(byte blockMetaData)
    {
        return base.IdDropped(blockMetaData);
    }

    public override int QuantityDropped()
    {
        return 0;
    }

    public override List<ItemStack> GetSubBlocks()
    {
        // One stack per variant, metadata 0 to 3.
        var output = new List<ItemStack> { new ItemStack(Id, 1, 0), new ItemStack(Id, 1, 1), new ItemStack(Id, 1, 2), new ItemStack(Id, 1, 3) };
        return output;
    }

    public override string GetName(byte metaData = 0)
    {
        int fmetaData = metaData & 3;
        return LeavesTypes.Length > fmetaData ? LeavesTypes[fmetaData] : LeavesTypes[0];
    }

    public override string GetDisplayName(byte metaData = 0)
    {
        return GetName(metaData);
    }
}
