/*
 * Decides which faces of a water block are drawn, returning a six-bit mask where bit i stands for
 * Vector3i.Directions[i].
 */
using UnityEngine;

public class FlowingWaterBlock : FlowingBlock
{
    #region Constructor

    public FlowingWaterBlock(byte id, BlockMaterial material) : base(id, material)
    {
    }

    #endregion

    public override byte GetVisibleFaces(BlockData blockData, Vector3i worldPos, Map map, CubeFace? onlyFace = null)
    {
        byte visibleFaces = 0;
        var localPos = Chunk.ToLocalPosition(worldPos);
        var chunkPos = Chunk.ToChunkPosition(worldPos);
        var chunk = map.GetChunk(chunkPos);
        for (var i = 0; i < 6; i++)
        {
            // When onlyFace is given only that index is tested, so at most one bit can be set.
            if (onlyFace.HasValue && (int) onlyFace != i)
            {
                continue;
            }

            BlockData neighbor;

            // Neighbours inside the same chunk are read straight from it; those across a chunk
            // edge go through the map.
            var test = localPos + Vector3i.Directions[i];
            if ((test.x >= 0 && test.x < Chunk.SIZE_X) &&
                (test.y >= 0 && test.y < Chunk.SIZE_Y) &&
                (test.z >= 0 && test.z < Chunk.SIZE_Z))
            {
                neighbor = chunk.GetBlock(test);
            }
            else
            {
                neighbor = map.GetBlockData(worldPos + Vector3i.Directions[i]);
            }

            // A stub neighbour leaves the face hidden.
            if (neighbor.Id == (int)BlockSet.StubBlockId)
            {
                continue;
            }
            
            // Visible against air, or against a transparent block of a different id, so touching
            // water of the same id hides the shared face; e.g. only neighbour 2 being air returns
            // 4.
            if (neighbor.Id == (int)BlockSet.AirId || (neighbor.IsTransparent && neighbor.Id != blockData.Id))
            {
                visibleFaces |= (byte) (1 << i);
            }
        }
        return visibleFaces;
    }
}
