/*
 * Thin snow layer, one eighth of a block high, that sits on the cell floor and needs a non-null
 * block beneath it. It uses custom bounds for its size, offset and vertices. It breaks when a
 * neighbor change leaves nothing below it.
 */
using UnityEngine;

internal class SnowPlateBlock : Block
{
	private readonly Vector3 _size = new Vector3(1f, 0.125f, 1f);
	/// <summary>
	/// An offset of -0.4375 with a height of 0.125 spans y from -0.5 to -0.375, the bottom eighth
	/// of the cell.
	/// </summary>
	private readonly Vector3 _offset = new Vector3(0f, -0.4375f, 0f);

	public SnowPlateBlock(byte id, BlockMaterial material)
		: base(id, material)
	{
		IconLocalYScale = 0.125f;
	}

	protected override Vector3[][] InitVertices()
	{
		return CubicBlockBuilder.Bounds2Vertices(new Bounds(_offset, _size));
	}

	public override Vector3 GetSize(BlockData blockData)
	{
		return _size;
	}

	public override Vector3 GetCenterOffset(BlockData blockData)
	{
		return _offset;
	}

	public override void OnNeighborBlockChange(Map map, Vector3i position)
	{
		Block block = map.GetBlock(position + Vector3i.Down);
		// Only a null block below breaks the layer; any non-null block keeps it in place.
		if (block == null)
		{
			BreakBlock(map, position, null, true);
		}
	}

	public override bool CanBePlaced(Map map, CardinalDirections side, Vector3i hitPosition)
	{
		Block block = map.GetBlock(hitPosition + (Vector3i)side + Vector3i.Down);
		// Placement needs the cell below the target to be a non-transparent cube whose id is not
		// 44.
		if (block == null || !block.IsCube || block.Transparent || block.Id == 44)
		{
			return false;
		}
		return base.CanBePlaced(map, side, hitPosition);
	}

	public override byte GetVisibleFaces(BlockData blockData, Vector3i worldPos, Map map, CubeFace? onlyFace = null)
	{
		byte result = base.GetVisibleFaces(blockData, worldPos, map, onlyFace);
		// OR-ing in 16 (1 << 4) forces face index 4 visible, whatever the base culling found.
		result |= 16;
		return result;
	}
}
