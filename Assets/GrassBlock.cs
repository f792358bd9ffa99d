/*
 * Plant block with three variants chosen by metadata (index 0 TallGrass, 1 Grass, 2 Fern), each
 * with its own hitbox size, center offset, texture and name; metadata beyond 2 falls back to index
 * 0 everywhere. Breaking it yields item 185 one time in ten.
 */
using System.Collections.Generic;
using Assets.Scripts.Enums;
using UnityEngine;

public class GrassBlock : PlantBlock
{
    #region Fields

    private readonly Vector3[] _size = new[]
    {
        new Vector3(0.8f, 1.0f, 0.8f), // TallGrass
        new Vector3(1.0f, 0.5f, 1.0f), // Grass
        new Vector3(0.8f, 0.8f, 0.8f), // Fern
    };

    private readonly Vector3[] _centerOffset = new[]
    {
        new Vector3(0, -0.1f, 0),// TallGrass
        new Vector3(0, -0.25f, 0),// Grass
        new Vector3(0, -0.1f, 0),// Fern
    };

    private readonly Rect[] _textures = new Rect[3];

    #endregion

    #region Constructor

    public GrassBlock(byte id, BlockMaterial material) : base(id, material)
    {
    }

    #endregion

    /// <summary>
    /// Order must stay aligned with the indexes used by _size, _centerOffset and the metadata in
    /// GetSubBlocks.
    /// </summary>
    public static string[] GrassTypes =
        {
            LangResources.Blocks.TallGrass, LangResources.Blocks.Grass, LangResources.Blocks.Fern
        };

    public override Rect GetFace(CubeFace face, CardinalDirections dir = CardinalDirections.North, byte metaData = 0)
    {
        // Out-of-range metadata, e.g. 5, returns _textures[0] instead of throwing.
        return _textures.Length <= metaData ? _textures[0] : _textures[metaData];
    }

    public override void SetFaces(params byte[] tc)
    {
        // Base runs first, then the three variant textures are taken from fixed atlas cells
        // regardless of tc.
        base.SetFaces(tc);
        _textures[0] = ConvertCoords(Atlas, 7, 3, 1.0f, 1.0f);
        _textures[1] = ConvertCoords(Atlas, 7, 2, 1.0f, 1.0f);
        _textures[2] = ConvertCoords(Atlas, 8, 3, 1.0f, 1.0f);
    }
    /// <summary>
    /// One stack per variant, metadata 0 to 2, matching the three table entries.
    /// </summary>
    public override List<ItemStack> GetSubBlocks()
    {
        var output = new List<ItemStack> { new ItemStack(Id, 1, 0) };
        output.Add(new ItemStack(Id, 1, 1));
        output.Add(new ItemStack(Id, 1, 2));

        return output;
    }
    public override int QuantityDropped()
    {
        // Random.Range(0, 10) yields 0 to 9, so one item with a 10% chance, otherwise none.
        return Random.Range(0, 10) == 0 ? 1 : 0;
    }
    
    public override byte IdDropped(byte blockMetaData)
    {
        return 185;
    }

    public override Vector3 GetSize(BlockData blockData)
    {
        return _size.Length > blockData.Data ? _size[blockData.Data] : _size[0];
    }

    public override Vector3 GetCenterOffset(BlockData blockData)
    {
        return _centerOffset.Length > blockData.Data ? _centerOffset[blockData.Data] : _centerOffset[0];
    }

    public override string GetName(byte metaData = 0)
    {
        return GrassTypes.Length <= metaData ? GrassTypes[0] : GrassTypes[metaData];
    }

    public override string GetDisplayName(byte metaData = 0)
    {
        return GetName(metaData);
    }
}
