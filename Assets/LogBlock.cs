/*
 * Wood log with four variants: top and bottom always share one texture, while sides and names are
 * chosen by metadata. Every variant drops id 17 regardless of metadata.
 */
using System.Collections.Generic;
using Assets.Scripts.Enums;
using UnityEngine;

public class LogBlock : Block
{
    #region Fields

    private Rect _topTexture;

    #endregion

    #region Constructor

    public LogBlock(byte id) : base(id, BlockMaterial.Wood)
    {
    }

    #endregion

    private readonly Rect[] _sideTextures = new Rect[4];

    private static readonly string[] LogTypes =
        {
            LangResources.Blocks.WoodOak, LangResources.Blocks.WoodSpruce, LangResources.Blocks.WoodBirch, LangResources.Blocks.WoodJungle
        };
    
    /// <summary>
    /// tc is ignored; the top texture and the four side textures come from fixed atlas cells.
    /// </summary>
    public override void SetFaces(params byte[] tc)
    {
        _topTexture = ConvertCoords(Atlas, 5, 1, 1.0f, 1.0f);
        _sideTextures[0] = ConvertCoords(Atlas, 4, 1, 1.0f, 1.0f);
        _sideTextures[1] = ConvertCoords(Atlas, 4, 7, 1.0f, 1.0f);
        _sideTextures[2] = ConvertCoords(Atlas, 5, 7, 1.0f, 1.0f);
        _sideTextures[3] = ConvertCoords(Atlas, 9, 9, 1.0f, 1.0f);
    }

    public override Rect GetFace(CubeFace face, CardinalDirections dir = CardinalDirections.North, byte metaData = 0)
    {
        // Side textures mask metadata to its low two bits, e.g. 5 becomes 1.
        int fmetaData = metaData & 3;
        switch (face)
        {
            case CubeFace.Top:
            case CubeFace.Bottom:
                return _topTexture;
            default:
                return _sideTextures.Length > fmetaData ? _sideTextures[fmetaData] : _sideTextures[0];
        }
    }

    public override List<ItemStack> GetSubBlocks()
    {
        // One stack per variant, metadata 0 to 3.
        var output = new List<ItemStack> {new ItemStack(Id, 1, 0), new ItemStack(Id, 1, 1), new ItemStack(Id, 1, 2), new ItemStack(Id, 1, 3)};
        return output;
    }

    public override string GetName(byte metaData = 0)
    {
        // Unlike GetFace, the raw metadata is used here, so 5 falls back to index 0 instead of 1.
        return LogTypes.Length > metaData ? LogTypes[metaData] : LogTypes[0];
    }

    public override string GetDisplayName(byte metaData = 0)
    {
        return GetName(metaData);
    }

    public override byte IdDropped(byte blockMetaData)
    {
        return 17;
    }
}
