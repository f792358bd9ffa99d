/*
 * Builds a cross-shaped block from four faces whose corners come from the CrossBlock, and lights
 * each face from the block data at a coordinate the block gives for that face. BuildFaceLight
 * picks a light level from sunlight or stored light and writes one grey colour per vertex.
 */
using UnityEngine;

public class GridBuilder
{
    /// <summary>
    /// Brightness per face, read by (int)face, so only faces whose value is 0 to 3 can be lit here.
    /// </summary>
    public static readonly byte[] BaseFaceLight =
    {
        230,
        230,
        205,
        205
    };

    public static readonly CubeFace[] Faces =
    {
        CubeFace.Front,
        CubeFace.Back,
        CubeFace.Right,
        CubeFace.Left
    };

    /// <summary>
    /// Corners of four planes set 0.25 from the centre, each 0.9 wide and high.
    /// </summary>
    public static readonly Vector3[][] Vertices = new[]
    {
        new[]
        {
            new Vector3(-0.45f, -0.45f, 0.25f),
            new Vector3(-0.45f, 0.45f, 0.25f),
            new Vector3(0.45f, 0.45f, 0.25f),
            new Vector3(0.45f, -0.45f, 0.25f)
        },
        new[]
        {
            new Vector3(0.45f, -0.45f, -0.25f),
            new Vector3(0.45f, 0.45f, -0.25f),
            new Vector3(-0.45f, 0.45f, -0.25f),
            new Vector3(-0.45f, -0.45f, -0.25f)
        },
        new[]
        {
            new Vector3(0.25f, -0.45f, 0.45f),
            new Vector3(0.25f, 0.45f, 0.45f),
            new Vector3(0.25f, 0.45f, -0.45f),
            new Vector3(0.25f, -0.45f, -0.45f)
        },
        new[]
        {
            new Vector3(-0.25f, -0.45f, -0.45f),
            new Vector3(-0.25f, 0.45f, -0.45f),
            new Vector3(-0.25f, 0.45f, 0.45f),
            new Vector3(-0.25f, -0.45f, 0.45f)
        }
    };

    private const byte BaseLight = 255;

    /// <summary>
    /// Geometry is skipped when onlyLight is set, but light is always added, one colour per corner
    /// of each face; the method always returns true.
    /// </summary>
    public static bool BuildGrid(Vector3i localPos, Vector3i worldPos, Map map,
        MeshData mesh, bool onlyLight, BlockData blockData, CrossBlock block, CubeFace? onlyFace = null)
    {
        var vertices = block.Vertices;
        for (var i = 0; i < 4; i++)
        {
            var face = Faces[i];
            if (!onlyLight) {
                BuildFace(face, block, localPos, mesh, vertices[i], blockData.Data);
            }
            var alphaPos = worldPos + block.GetAlphaCoords(face);
            BuildFaceLight(map, face, alphaPos, mesh,          
                vertices[i].Length);
        }
        return true;
    }

    private static void BuildFace(CubeFace face, CrossBlock block, Vector3 position,
        MeshData mesh, Vector3[] vertices, byte metaData = 0)
    {
        var indices = mesh.GetIndices(block.AtlasId);
        var uv = block.GetFace(face, CardinalDirections.North, metaData);
        BuildUtils.AddFaceIndices(mesh.vertices.Count, indices);
        BuildUtils.AddVertices(mesh.vertices, vertices, position);
        BuildUtils.AddFaceUV(uv, mesh.uv);
    }

    protected static int BuildFaceLight(Map map, CubeFace face, Vector3i alphaCoord,
        MeshData mesh, int vertexCount = 4)
    {
        // 15 is kept only when the light level offset is 0 and the coordinate is sunlit; otherwise
        // stored levels are used. Example: SkyLight 10, offset -4, BlockLight 3 gives max(0, 6, 3)
        // = 6.
        var light = 15;
        if (SunLightController.CurrentLightLevelOffset != 0 || 
            !LightComputer.IsSunLight(alphaCoord))
        {
            var alphaData = map.GetBlockData(alphaCoord);
            light = Mathf.Max(0, alphaData.SkyLight + SunLightController.CurrentLightLevelOffset,
                alphaData.BlockLight);
        }
        // The product is truncated to a byte; the returned value is the level before this scaling.
        var lightLevel = (byte) (BaseFaceLight[(int) face]*
            LightComputer.LightCoef[light]);
        var lighting = new Color32(lightLevel, lightLevel, lightLevel, BaseLight);
        for (var i = 0; i < vertexCount; i++)
        {
            mesh.colors.Add(lighting);
        }
        return light;
    }
}
