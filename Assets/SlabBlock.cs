/*
 * Base for slab blocks that are either a full double slab or a single slab filling the lower half
 * of the cell. A double slab leaves size, offset, vertices, culling and alpha coordinates to
 * Block. A single slab supplies its own versions of these. When placed, a slab takes the brightest
 * sky and block light found among its transparent neighbors.
 */
using UnityEngine;

public abstract class SlabBlock : Block
{
	/// <summary>
	/// A centre offset of -0.25 with a height of 0.5 places the single slab between y -0.5 and 0,
	/// the lower half of the cell.
	/// </summary>
	private readonly Vector3 _offset = new Vector3(0f, -0.25f, 0f);
	private readonly Vector3 _size = new Vector3(1f, 0.5f, 1f);

	protected SlabBlock(byte id, bool isDoubleSlab, BlockMaterial material)
		: base(id, material)
	{
		IsDoubleSlab = isDoubleSlab;
		if (!IsDoubleSlab)
		{
			// Single-slab icons are drawn at half height to match the block.
			IconLocalYScale = 0.5f;
		}
	}
	public abstract string GetFullSlabName(byte metaData);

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
		if (face == CubeFace.Top && !IsDoubleSlab)
		{
			return Vector3i.Zero;
		}
		return base.GetAlphaCoords(face);
	}

	public override byte GetVisibleFaces(BlockData blockData, Vector3i worldPos, Map map, CubeFace? onlyFace = null)
	{
		if (IsDoubleSlab)
		{
			return base.GetVisibleFaces(blockData, worldPos, map, onlyFace);
		}

		// Face bits are set as 1 << face index, so a visible face 2 contributes 0x04.
		byte visibleFaces = 0x00;

		Vector3i localPos = Chunk.ToLocalPosition(worldPos);
		Vector2i chunkPos = Chunk.ToChunkPosition(worldPos);
		Chunk chunk = map.GetChunk(chunkPos);

		for (int i = 0; i < 6; i++)
		{
			if (onlyFace != null && onlyFace != (CubeFace)i)
			{
				continue;
			}
			BlockData neighborBlockData;

			Vector3i neighborPos = localPos + Vector3i.Directions[i];
			//if block is in same chunk, user chunk getter
			if (neighborPos.x >= 0 && neighborPos.x < 16 &&
				neighborPos.y >= 0 && neighborPos.y < 256 &&
				neighborPos.z >= 0 && neighborPos.z < 16)
			{
				neighborBlockData = chunk.GetBlock(neighborPos);
			}
			else
			{
				neighborBlockData = map.GetBlockData(worldPos + Vector3i.Directions[i]);
			}

			// Neighbors with id 0xFF are skipped and add no visible face.
			if (neighborBlockData.Id == 0xFF)
				continue;


			// A face is shown when the neighbor id is 0, or the neighbor is transparent with a
			// different id, or the face index is 4, or the face index is 5 and the neighbor is
			// partly transparent.
			if (neighborBlockData.Id == 0 || (neighborBlockData.IsTransparent && neighborBlockData.Id != blockData.Id || (i == 4 || i == 5 && neighborBlockData.IsPartlyTransparent)))
				visibleFaces |= (byte)(1 << i);
		}
		return visibleFaces;
	}

	public override void OnBlockAdded(Map map, int x, int y, int z)
	{
		// The base handler runs first; after that, this block's light is overwritten with values
		// taken from its neighbors.
		base.OnBlockAdded(map, x, y, z);

		BlockData current = map.GetBlockData(x, y, z);
		byte lowerSkyLight = 0, lowerBlockLight = 0;
		foreach (Vector3i d in Vector3i.Directions)
		{
			BlockData block = map.GetBlockData(x + d.x, y + d.y, z + d.z);
			// Only transparent neighbors contribute light, and each channel keeps the largest
			// value found.
			if (block.Id == 0xFF || !block.IsTransparent)
				continue;

			lowerSkyLight = (byte)Mathf.Max(lowerSkyLight, block.SkyLight);
			lowerBlockLight = (byte)Mathf.Max(lowerBlockLight, block.BlockLight);
		}
		// Block light goes in the high nibble and sky light in the low nibble, so block light 3
		// and sky light 12 give 0x3C.
		current.Light = (byte)((lowerBlockLight << 4) | lowerSkyLight);
		map.SetBlockLite(current, new Vector3i(x, y, z));
	}
}
