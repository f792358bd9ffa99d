/// <summary>
/// Water block built on FlowingBlock that does its own face culling. For each of the six faces, or
/// only onlyFace when given, it reads the neighbor from this chunk if inside 16x256x16 and from the
/// map otherwise. It skips neighbors with id 0xFF and sets bit 1 &lt;&lt; i when the neighbor id is
/// 0 or the neighbor is transparent with a different id, so two adjacent blocks of the same id hide
/// their shared faces.
/// </summary>
public class StationaryWaterBlock : FlowingBlock
{
	public StationaryWaterBlock(byte id, BlockMaterial material) : base(id, material)
	{
	}

	public override byte GetVisibleFaces(BlockData blockData, Vector3i worldPos, Map map, CubeFace? onlyFace = null)
	{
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

			if (neighborBlockData.Id == 0xFF)
				continue;

			if (neighborBlockData.Id == 0 || (neighborBlockData.IsTransparent && neighborBlockData.Id != blockData.Id))
				visibleFaces |= (byte)(1 << i);
		}
		return visibleFaces;
	}

}
