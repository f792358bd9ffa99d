/*
 * Builds the X-shaped mesh of plants (tall grass, flowers, mushrooms, saplings, sugar cane,
 * torches): two upright quads crossing along the cell's diagonals, each built once for each side
 * so that it is seen from both. The four quads take the Front, Back, Right and Left slots for
 * their base brightness. Their light is read from the plant's own cell, since a plant is
 * transparent; the tool mesh for hands and icons uses the base brightness alone.
 */
using UnityEngine;

public static class CrossBuilder
{
    private const float HalfWidth = 0.45f;

    private static readonly CubeFace[] Faces =
    {
        CubeFace.Front,
        CubeFace.Back,
        CubeFace.Right,
        CubeFace.Left
    };

    /// <summary>
    /// Corners in the order BuildUtils expects; each second quad is the first one seen from its
    /// other side.
    /// </summary>
    private static readonly Vector3[][] Vertices =
    {
        // from (-x, -z) to (+x, +z), facing (-x, +z)
        new[]
        {
            new Vector3(-HalfWidth, -0.5f, -HalfWidth),
            new Vector3(-HalfWidth, 0.5f, -HalfWidth),
            new Vector3(HalfWidth, 0.5f, HalfWidth),
            new Vector3(HalfWidth, -0.5f, HalfWidth)
        },
        // the same, facing (+x, -z)
        new[]
        {
            new Vector3(HalfWidth, -0.5f, HalfWidth),
            new Vector3(HalfWidth, 0.5f, HalfWidth),
            new Vector3(-HalfWidth, 0.5f, -HalfWidth),
            new Vector3(-HalfWidth, -0.5f, -HalfWidth)
        },
        // from (-x, +z) to (+x, -z), facing (+x, +z)
        new[]
        {
            new Vector3(-HalfWidth, -0.5f, HalfWidth),
            new Vector3(-HalfWidth, 0.5f, HalfWidth),
            new Vector3(HalfWidth, 0.5f, -HalfWidth),
            new Vector3(HalfWidth, -0.5f, -HalfWidth)
        },
        // the same, facing (-x, -z)
        new[]
        {
            new Vector3(HalfWidth, -0.5f, -HalfWidth),
            new Vector3(HalfWidth, 0.5f, -HalfWidth),
            new Vector3(-HalfWidth, 0.5f, HalfWidth),
            new Vector3(-HalfWidth, -0.5f, HalfWidth)
        }
    };

    /// <summary>
    /// Always builds all four quads, so the result is always true. With onlyLight set only the
    /// colours are appended, in the same order as a full build.
    /// </summary>
    public static bool BuildCross(Vector3i localPos, Vector3i worldPos, Map map, MeshData mesh, bool onlyLight, BlockData blockData)
    {
        var block = (CrossBlock)blockData.Block;
        for (var i = 0; i < Faces.Length; i++)
        {
            var face = Faces[i];
            if (!onlyLight)
            {
                BuildFace(face, block, localPos, mesh, Vertices[i], blockData.Data);
            }
            BuildFaceLight(map, face, worldPos + block.GetAlphaCoords(face), mesh, Vertices[i].Length);
        }
        return true;
    }

    public static MeshData BuildCrossTool(CrossBlock block, byte metaData)
    {
        var mesh = new MeshData(3);
        for (var i = 0; i < Faces.Length; i++)
        {
            var face = Faces[i];
            BuildFace(face, block, Vector3.zero, mesh, Vertices[i], metaData);

            var brightness = CubicBlockBuilder.BaseFaceLight[(int)face];
            var light = new Color32(brightness, brightness, brightness, 255);
            for (var v = 0; v < Vertices[i].Length; v++)
            {
                mesh.colors.Add(light);
            }
        }
        return mesh;
    }

    private static void BuildFace(CubeFace face, CrossBlock block, Vector3 position, MeshData mesh, Vector3[] vertices, byte metaData)
    {
        var indices = mesh.GetIndices(block.AtlasId);
        var uv = block.GetFace(face, CardinalDirections.North, metaData);
        BuildUtils.AddFaceIndices(mesh.vertices.Count, indices);
        BuildUtils.AddVertices(mesh.vertices, vertices, position);
        BuildUtils.AddFaceUV(uv, mesh.uv);
    }

    /// <summary>
    /// Full light (15) under open sky while the sun offset is zero; otherwise the larger of the
    /// cell's sky light with the sun offset and its block light.
    /// </summary>
    private static void BuildFaceLight(Map map, CubeFace face, Vector3i alphaCoord, MeshData mesh, int vertexCount)
    {
        var lightLevel = 15;
        if (SunLightController.CurrentLightLevelOffset != 0 || !LightComputer.IsSunLight(alphaCoord))
        {
            var alphaData = map.GetBlockData(alphaCoord);
            lightLevel = Mathf.Max(0, alphaData.SkyLight + SunLightController.CurrentLightLevelOffset, alphaData.BlockLight);
        }

        var brightness = (byte)(CubicBlockBuilder.BaseFaceLight[(int)face] * LightComputer.LightCoef[lightLevel]);
        var light = new Color32(brightness, brightness, brightness, 255);
        for (var i = 0; i < vertexCount; i++)
        {
            mesh.colors.Add(light);
        }
    }
}
