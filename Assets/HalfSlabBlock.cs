/*
 * Abstract slab that is either single or double, fixed at construction: a single slab is a 1 × 0.5
 * × 1 box offset 0.25 down, filling y from -0.5 to 0, with a half-height icon, while a double slab
 * uses the base geometry and drops two.
 */
using UnityEngine;

public abstract class HalfSlabBlock : Block
{
    private readonly Vector3 _offset = new Vector3(0f, -0.25f, 0f);
    private readonly Vector3 _size = new Vector3(1f, 0.5f, 1f);

    protected HalfSlabBlock(byte id, bool isDoubleSlab, BlockMaterial material) : base(id, material)
    {
        IsDoubleSlab = isDoubleSlab;

        // IconLocalYScale is set only here, so changing IsDoubleSlab later does not update the
        // icon.
        if (!IsDoubleSlab)
            IconLocalYScale = 0.5f;
    }

    public bool IsDoubleSlab { get; set; }

    public override int QuantityDropped()
    {
        return IsDoubleSlab ? 2 : 1;
    }

    public override Vector3 GetSize(BlockData blockData)
    {
        return IsDoubleSlab ? base.GetSize(blockData) : _size;
    }

    public override Vector3 GetCenterOffset(BlockData blockData)
    {
        return IsDoubleSlab ? base.GetCenterOffset(blockData) : _offset;
    }

    protected override Vector3[][] InitVertices()
    {
        return IsDoubleSlab ? base.InitVertices() : CubicBlockBuilder.Bounds2Vertices(new Bounds(_offset, _size));
    }

    public override Vector3i GetAlphaCoords(CubeFace face)
    {
        return face == CubeFace.Top ? Vector3i.Zero : base.GetAlphaCoords(face);
    }

    public abstract string GetFullSlabName(byte metaData);
}
