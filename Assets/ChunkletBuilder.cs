/*
 * Turns the blocks of one chunklet, a cube of ChunkletSize blocks per side inside a chunk, into
 * mesh data and hands the result to a callback on the calling thread. Build fills a fresh mesh for
 * the whole cube. BuildSide appends the faces of one border layer into an existing mesh and asks
 * each block to build only the face that points to that side. Both pass MeshData.Empty for
 * chunklets that are out of range, invisible or not near the player. Both also clear bit 6 of a
 * block's FacesMask and write the block back when its builder reports that nothing was emitted.
 */
using System;

using static Assets.Scripts.Tools.Tools;

public class ChunkletBuilder
{
    public static readonly Timer ChunkletBuildTimer = new Timer();

    public static void Build(Chunklet chunklet, Action<MeshData> callback, bool onlyLight = false)
    {
        var map = Chunklet.Map;
        // The early exit still invokes the callback, so a caller waiting on it always receives a
        // mesh.
        if (!map.IsCorrectChunkPosition((Vector2i)chunklet.Position) || !chunklet.IsVisible || !chunklet.NearPlayer)
        {
            if (callback != null) callback(MeshData.Empty);
            return;
        }

        var chunk = map.GetChunk((Vector2i)chunklet.Position);
        var chunkletWorldBottom = Chunklet.ToWorldPosition(chunklet.Position, Vector3i.Zero);
        var mesh = MeshData.Create();

        for (var z = 0; z < Chunklet.SIZE_Z; ++z) // Нужна именно такая развёртка, так как порядок вершин в Chunklet.MeshTopologiesToRender (DrawTopology) не соблюдается, см. SQ-153. Скорее всего, проблема в том, что последние 3 вершины каждого квадрата повёрнуты не так, как нужно. Это, в свою очередь может быть вызвано неправильным порядком directions в Map.DefaultBlockVerticesIndices (тоже используется как DrawTopology).
        {
            for (var y = 0; y < Chunklet.SIZE_Y; y++)
            {
                for (var x = 0; x < Chunklet.SIZE_X; ++x)
                {
                    // Chunk lookups take local x and z but a world y, so the chunklet's bottom
                    // height is added to the loop's y.
                    var blockData = chunk.GetBlock(x, chunkletWorldBottom.y + y, z);
                    if (!blockData.IsBlockVisible) continue;
                    var block = blockData.Block;
                    if (block == null) continue;
                    var localPos = new Vector3i(x, y, z);
                    var worldPos = Chunklet.ToWorldPosition(chunklet.Position, localPos);
                    // A false result means no face of the block was visible, so bit 6 of FacesMask
                    // is cleared and the block is stored back through SetBlockLite.
                    if (!block.Build(localPos, worldPos, map, mesh, onlyLight, blockData, block))
                    {
                        blockData.FacesMask &= unchecked((byte)~(1 << 6));
                        chunk.SetBlockLite(blockData, x, chunkletWorldBottom.y + y, z);
                    }
                }
            }
        }

        if (callback != null) callback(mesh);
    }

    /// <summary>
    /// Unlike Build, this creates no mesh. Faces are appended to chunkletMesh, which is also what
    /// the callback receives, so running it twice for the same side adds the same faces twice.
    /// </summary>
    public static void BuildSide(Chunklet chunklet, MeshData chunkletMesh, Action<MeshData> callback, CardinalDirections side)
    {
        var map = Chunklet.Map;
        if (!map.IsCorrectChunkPosition((Vector2i)chunklet.Position) || !chunklet.IsVisible || !chunklet.NearPlayer)
        {
            if (callback != null) callback(MeshData.Empty);
            return;
        }

        var chunk = map.GetChunk((Vector2i)chunklet.Position);
        var chunkletWorldBottom = Chunklet.ToWorldPosition(chunklet.Position, Vector3i.Zero);

        // Each case fixes one border coordinate at 0 or ChunkletSize - 1 and walks the other two
        // over the full size; the X and Z cases pass their values to BuildSideInternal in
        // different argument positions.
        switch (side)
        {
            case CardinalDirections.North:
                var x2 = Chunklet.SIZE_X - 1;
                for (var z = 0; z < Chunklet.SIZE_Z; z++)
                    for (var y = 0; y < Chunklet.SIZE_Y; y++)
                        BuildSideInternal(chunklet, chunkletMesh, side, chunk, y, chunkletWorldBottom.y, z, x2, map);
                break;
            case CardinalDirections.South:
                var x1 = 0;
                for (var z = 0; z < Chunklet.SIZE_Z; z++)
                    for (var y = 0; y < Chunklet.SIZE_Y; y++)
                        BuildSideInternal(chunklet, chunkletMesh, side, chunk, y, chunkletWorldBottom.y, z, x1, map);
                break;
            case CardinalDirections.West:
                var z2 = Chunklet.SIZE_Z - 1;
                for (var x = 0; x < Chunklet.SIZE_X; x++)
                    for (var y = 0; y < Chunklet.SIZE_Y; y++)
                        BuildSideInternal(chunklet, chunkletMesh, side, chunk, z2, chunkletWorldBottom.y, x, y, map);
                break;
            case CardinalDirections.East:
                var z1 = 0;
                for (var x = 0; x < Chunklet.SIZE_X; x++)
                    for (var y = 0; y < Chunklet.SIZE_Y; y++)
                        BuildSideInternal(chunklet, chunkletMesh, side, chunk, z1, chunkletWorldBottom.y, x, y, map);
                break;
            // None names no border, so it is rejected together with any undefined value.
            case CardinalDirections.None:
                // fallthrough
            default:
                throw new ArgumentOutOfRangeException("side");
        }

        if (callback != null) callback(chunkletMesh);
    }

    /// <summary>
    /// The side is cast to CubeFace and handed on as the only face to consider, so each block
    /// contributes at most that one face.
    /// </summary>
    private static void BuildSideInternal(Chunklet chunklet, MeshData chunkletMesh, CardinalDirections side, Chunk chunk, int x, int chunkletWorldBottomY, int y, int z, Map map)
    {
        var blockData = chunk.GetBlock(x, chunkletWorldBottomY + y, z);
        if (!blockData.IsBlockVisible) return;
        var block = blockData.Block;
        var localPos = new Vector3i(x, y, z);
        var worldPos = Chunklet.ToWorldPosition(chunklet.Position, localPos);
        // onlyLight is always false here, so vertices, indices, UVs and colors are all appended
        // for the chosen face.
        if (!block.Build(localPos, worldPos, map, chunkletMesh, false, blockData, block, (CubeFace)side))
        {
            blockData.FacesMask &= unchecked((byte)~(1 << 6));
            chunk.SetBlockLite(blockData, x, chunkletWorldBottomY + y, z);
            return;
        }
    }
}
