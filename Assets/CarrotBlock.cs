/*
 * Defines a four-stage crop that reuses CropsBlock's growth, placement and grid rendering,
 * replacing only the size, centre offset and texture tables that CropsBlock indexes. With four
 * textures, CropsBlock.GetStateIndex folds the eight growth metadata values into these four
 * stages.
 */
using UnityEngine;

public class CarrotBlock : CropsBlock
{
    /// <summary>
    /// Bounding box for each stage. Paired with the offsets below, every stage rests on the cell
    /// floor, e.g. stage 0: −0.39 − 0.22 / 2 = −0.5.
    /// </summary>
    private readonly Vector3[] _size = {
        new Vector3(0.9f, 0.22f, 0.9f), new Vector3(0.9f, 0.38f, 0.9f),
        new Vector3(0.9f, 0.55f, 0.9f), new Vector3(0.9f, 0.78f, 0.9f)
    };

    private readonly Vector3[] _centerOffset =
    {
        new Vector3(0.0f, -0.39f, 0.0f), new Vector3(0.0f, -0.31f, 0.0f),
        new Vector3(0.0f, -0.225f, 0.0f), new Vector3(0.0f, -0.11f, 0.0f)
    };

    private readonly Rect[] _textures = new Rect[4];

    public CarrotBlock(byte id)
        : base(id)
    {
    }


    protected override Vector3[] CenterOffset
    {
        get { return _centerOffset; }
    }

    protected override Vector3[] Size
    {
        get { return _size; }
    }

    protected override Rect[] Textures
    {
        get { return _textures; }
    }


    public override void SetFaces(params byte[] tc)
    {
        base.SetFaces(tc);
        for (var i = 0; i < _textures.Length; i++)
        {
            // base.SetFaces has already filled this same array with row-5 cells through the
            // virtual Textures property, and this loop overwrites them with atlas cells 8 to 11 of
            // row 12.
            Textures[i] = ConvertCoords(Atlas, (short)(8 + i), 12, 1, 1);
        }
    }

    public override System.Collections.Generic.List<ItemStack> GetDropBlocks(byte blockMetaData)
    {
        var dropList = new System.Collections.Generic.List<ItemStack>
        {
            new ItemStack(IdDropped(blockMetaData), 1, 0)
        };

        // At full growth (metadata 7) a second stack with the same id is added, holding 0 to 2
        // items, since the upper bound of Random.Range is exclusive.
        if (blockMetaData == 7) dropList.Add(new ItemStack(IdDropped(blockMetaData), (byte)(Random.Range(0, 3)), 0));

        return dropList;
    }

    public override byte IdDropped(byte blockMetaData)
    {
        return 246;
    }
}
