/*
 * Produces bed geometry: a blanket slab whose top sits at y 0.0625 and a leg quad at y -0.3125,
 * both turned about the Y axis in 90-degree steps taken from the low two bits of the block data.
 * BuildBed walks the six faces in the shared Faces order and skips faces outside the visibility
 * mask. For each remaining face it appends rotated vertices, indices and UVs unless only lighting
 * is wanted, and it always appends one color per vertex from the neighbouring block's light.
 * BuildBedTool makes a standalone mesh with fixed brightness, drawing the blanket at the origin
 * and the leg one unit forward.
 */
using UnityEngine;

public class BedBuilder : CubicBlockBuilder
{
#region Vertices

    /// <summary>
    /// Four corners per face, in the same face order as SimpleCubeVertices but with the top lowered
    /// from 0.5 to 0.0625; the sixth set, at index 5, is a horizontal quad at y -0.3125 that fills
    /// the bottom face slot.
    /// </summary>
    private static readonly Vector3[][] Vertices = new[]
    {
        // Blanket
        new[]
        {
            new Vector3(-0.5f, -0.5f, 0.5f), //0
            new Vector3(-0.5f, 0.0625f, 0.5f), //1
            new Vector3(0.5f, 0.0625f, 0.5f), //2
            new Vector3(0.5f, -0.5f, 0.5f) //3
        },
        new[]
        {
            new Vector3(0.5f, -0.5f, -0.5f), //0
            new Vector3(0.5f, 0.0625f, -0.5f), //1
            new Vector3(-0.5f, 0.0625f, -0.5f), //2
            new Vector3(-0.5f, -0.5f, -0.5f) //3
        },
        new[]
        {
            new Vector3(0.5f, -0.5f, 0.5f), //0
            new Vector3(0.5f, 0.0625f, 0.5f), //1
            new Vector3(0.5f, 0.0625f, -0.5f), //2
            new Vector3(0.5f, -0.5f, -0.5f) //3
        },
        new[]
        {
            new Vector3(-0.5f, -0.5f, -0.5f), //0
            new Vector3(-0.5f, 0.0625f, -0.5f), //1
            new Vector3(-0.5f, 0.0625f, 0.5f), //2
            new Vector3(-0.5f, -0.5f, 0.5f) //3
        },
        new[]
        {
            new Vector3(-0.5f, 0.0625f, -0.5f), //0
            new Vector3(0.5f, 0.0625f, -0.5f), //1
            new Vector3(0.5f, 0.0625f, 0.5f), //2
            new Vector3(-0.5f, 0.0625f, 0.5f) //3
        },
        //Leg
        new[]
        {
            new Vector3(0.5f, -0.3125f, -0.5f),
            new Vector3(-0.5f, -0.3125f, -0.5f),
            new Vector3(-0.5f, -0.3125f, 0.5f),
            new Vector3(0.5f, -0.3125f, 0.5f)
        }
    };

#endregion

    public static bool BuildBed(Vector3i localPos, Vector3i worldPos, Map map, MeshData mesh, bool onlyLight, BlockData block, CubeFace? onlyFace = null)
    {
        var bed = (BedBlock)(block.Block);

        var visibleFaces = bed.GetVisibleFaces(block, worldPos, map, onlyFace);
        // A zero mask means nothing is appended; the false result lets ChunkletBuilder clear bit 6
        // of the block's FacesMask.
        if (visibleFaces == 0) return false;

        for (var f = 0; f < 6; f++)
        {
            if ((visibleFaces & (1 << f)) != 0)
            {
                var face = Faces[f];
                if (!onlyLight) BuildFace(face, bed, localPos, mesh, block.Data);
                var coordDelta = (Vector3)Vector3i.Directions[f];

                var dataVariation = block.Data & 0x03; //2 first bits
                // The light direction turns by the same angle as the vertices in BuildFace
                // (+90 degrees per step); with data 1 a direction of (0,0,1) becomes
                // roughly (1,0,0).
                coordDelta = Quaternion.Euler(0, 90 * dataVariation, 0) * coordDelta;

                // Rotation leaves tiny float errors such as -4e-8, so each component is rounded
                // back to a whole offset before it is added to the world position.
                var alphaCoord = new Vector3i(Vector3i.RoundToInt(coordDelta.x), Vector3i.RoundToInt(coordDelta.y), Vector3i.RoundToInt(coordDelta.z));
                var alpha = worldPos + alphaCoord;

                BuildFaceLight(map, face, alpha, mesh, Vertices[f].Length);
            }
        }
        return true;
    }

    public static MeshData BuildBedTool(BedBlock block)
    {
        var mesh = new MeshData(2);

        for (var f = 0; f < 6; f++)
        {
            // Both parts pass data whose low two bits are 2 (10 & 3 is 2), so blanket and leg
            // share the same 180-degree turn.
            var face = Faces[f];

            // Blanket
            BuildFace(face, block, Vector3.zero, mesh, 2);
            BuildSimpleFaceLight(face, mesh, Vertices[f].Length);

            // Leg
            BuildFace(face, block, Vector3.forward, mesh, 10);
            BuildSimpleFaceLight(face, mesh, Vertices[f].Length);
        }

        return mesh;
    }

    private static void BuildFace(CubeFace face, BedBlock cube, Vector3 position, MeshData mesh, byte data)
    {
        var indices = mesh.GetIndices(cube.AtlasId);

        var textureCoordinates = cube.GetFace(face, CardinalDirections.None, data);
        // The right side shares the left side's picture, mirrored so that both show it at the same end.
        if (face == CubeFace.Right)
            textureCoordinates = new Rect(textureCoordinates.xMax, textureCoordinates.yMin, -textureCoordinates.width, textureCoordinates.height);

        var faceIndex = (int)face;
        var dataVariation = data & 0x03; //2 first bits

        // Indices are offset by the current vertex count, so they must be added before the new
        // vertices are appended.
        BuildUtils.AddFaceIndices(mesh.vertices.Count, indices);

        var vertices = new Vector3[4];
        for (var i = 0; i < vertices.Length; i++)
        {
            var vertex = Vertices[faceIndex][i];
            // Example: with data 1 the front corner (-0.5, -0.5, 0.5) turns to (0.5, -0.5, 0.5);
            // only four corners are read, matching the single quad of indices added above.
            vertices[i] = Quaternion.Euler(0, 90 * dataVariation, 0) * vertex;
        }

        BuildUtils.AddVertices(mesh.vertices, vertices, position);
        BuildUtils.AddFaceUV(textureCoordinates, mesh.uv);
    }
}
