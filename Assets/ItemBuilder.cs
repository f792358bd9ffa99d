/*
 * Turns a flat item sprite into a thin 3D mesh: for every texel row and column of the item's
 * texture rect it adds a narrow quad along that line, then adds the two large faces. All geometry
 * is laid out in a unit square, centred by AddVertexWithUV, coloured white, then rotated and
 * moved. The mesh is created with new rather than taken from MeshData's pool.
 */
using System.Collections.Generic;
using UnityEngine;

internal class ItemBuilder
{
    /// <summary>
    /// Depth of the item, one sixteenth of a unit.
    /// </summary>
    private const float Thickness = 0.0625f;

    /// <summary>
    /// Texture size used to turn the rect's UV size into a count of texels.
    /// </summary>
    private const int Width = 512;
    private const int Height = 512;

    public static MeshData BuildItem(Item item)
    {
        return BuildItem(item, Vector3.zero, Vector3.zero);
    }

    public static MeshData BuildItem(Item item, Vector3 offset, Vector3 rotation)
    {
        var meshData = new MeshData();
        var rec = item.GetFace();
        var texLeft = rec.xMin;
        var texRight = rec.xMax;
        var texTop = rec.yMin;
        var texBottom = rec.yMax;
        var uvCoord = new List<Vector2>();
        Vector3[] vertices;
        // Example: a rect 1/32 of the texture wide and tall gives dx = dy = 16, so each of the
        // four loops adds 16 strips; a count that is not whole rounds up, since the loops run
        // while the index is below it.
        var dx = (float) Width*(texRight - texLeft);
        var dy = (float) Height*(texBottom - texTop);
        for (var y = 0; y < dy; y++)
        {
            var t = (float) y/(float) (dy);
            // Both UVs of a strip share one row, moved half a texel (1/1024) so it samples that
            // texel's centre; at y = 0, top is texBottom - 1/1024.
            var pixelCompensation = 1.0f/Height*0.5f;
            var top = texBottom + (texTop - texBottom)*t - pixelCompensation;
            // This loop places each quad at t + 1/dy; the next loop places its twin at t with the
            // opposite winding.
            var bottom = t + 1.0f/(float) (dy);
            vertices = new[]
            {
                new Vector3(0, bottom, 0),
                new Vector3(1, bottom, 0),
                new Vector3(1, bottom, -Thickness),
                new Vector3(0, bottom, -Thickness)
            };
            uvCoord.Add(new Vector2(texRight, top));
            uvCoord.Add(new Vector2(texLeft, top));
            uvCoord.Add(new Vector2(texLeft, top));
            uvCoord.Add(new Vector2(texRight, top));
            AddVertexWithUV(meshData, vertices, uvCoord);
            uvCoord.Clear();
        }
        for (var y = 0; y < dy; y++)
        {
            var t = (float) y/(float) (dy);
            var pixelCompensation = 1.0f/Height*0.5f;
            var top = texBottom + (texTop - texBottom)*t - pixelCompensation;
            vertices = new[]
            {
                new Vector3(1, t, 0),
                new Vector3(0, t, 0),
                new Vector3(0, t, -Thickness),
                new Vector3(1, t, -Thickness)
            };
            uvCoord.Add(new Vector2(texLeft, top));
            uvCoord.Add(new Vector2(texRight, top));
            uvCoord.Add(new Vector2(texRight, top));
            uvCoord.Add(new Vector2(texLeft, top));
            AddVertexWithUV(meshData, vertices, uvCoord);
            uvCoord.Clear();
        }
        // The column loops mirror the row loops in x: one at t + 1/dx, one at t, each strip
        // sampling a single texel column.
        for (var x = 0; x < dx; x++)
        {
            var t = (float) x/(float) (dx);
            var pixelCompensation = 1.0f/Width*0.5f;
            var left = texRight + (texLeft - texRight)*t - pixelCompensation;
            var right = t + 1.0f/(float) (dx);
            vertices = new[]
            {
                new Vector3(right, 1, -Thickness),
                new Vector3(right, 1, 0),
                new Vector3(right, 0, 0),
                new Vector3(right, 0, -Thickness)
            };
            uvCoord.Add(new Vector2(left, texTop));
            uvCoord.Add(new Vector2(left, texTop));
            uvCoord.Add(new Vector2(left, texBottom));
            uvCoord.Add(new Vector2(left, texBottom));
            AddVertexWithUV(meshData, vertices, uvCoord);
            uvCoord.Clear();
        }
        for (var x = 0; x < dx; x++)
        {
            var t = (float) x/(float) (dx);
            var pixelCompensation = 1.0f/Width*0.5f;
            var left = texRight + (texLeft - texRight)*t - pixelCompensation;
            vertices = new[]
            {
                new Vector3(t, 0, -Thickness),
                new Vector3(t, 0, 0),
                new Vector3(t, 1, 0),
                new Vector3(t, 1, -Thickness)
            };
            uvCoord.Add(new Vector2(left, texBottom));
            uvCoord.Add(new Vector2(left, texBottom));
            uvCoord.Add(new Vector2(left, texTop));
            uvCoord.Add(new Vector2(left, texTop));
            AddVertexWithUV(meshData, vertices, uvCoord);
            uvCoord.Clear();
        }
        // Two full quads close the mesh at z = -Thickness and z = 0, with opposite winding.
        vertices = new[]
        {
            new Vector3(0, 1, -Thickness),
            new Vector3(1, 1, -Thickness),
            new Vector3(1, 0, -Thickness),
            new Vector3(0, 0, -Thickness)
        };
        uvCoord.Add(new Vector2(texRight, texTop));
        uvCoord.Add(new Vector2(texLeft, texTop));
        uvCoord.Add(new Vector2(texLeft, texBottom));
        uvCoord.Add(new Vector2(texRight, texBottom));
        AddVertexWithUV(meshData, vertices, uvCoord);
        uvCoord.Clear();
        vertices = new[]
        {
            new Vector3(0, 0, 0),
            new Vector3(1, 0, 0),
            new Vector3(1, 1, 0),
            new Vector3(0, 1, 0)
        };
        uvCoord.Add(new Vector2(texRight, texBottom));
        uvCoord.Add(new Vector2(texLeft, texBottom));
        uvCoord.Add(new Vector2(texLeft, texTop));
        uvCoord.Add(new Vector2(texRight, texTop));
        AddVertexWithUV(meshData, vertices, uvCoord);
        uvCoord.Clear();
        // Adds one white colour per vertex already in the mesh, so it must run after all geometry;
        // rotation turns the mesh about its centre before the offset is applied.
        BuildSimpleFaceLight(meshData);
        meshData.Rotate(Quaternion.Euler(rotation));
        meshData.Translate(offset);
        return meshData;
    }

    /// <summary>
    /// The vertices array is changed in place: each point shifts by (-0.5, -0.5, Thickness/2), so
    /// the unit square ends up centred on the origin in x and y, with z running from -Thickness/2
    /// to Thickness/2. The UV list must hold exactly this quad's four entries, which is why callers
    /// clear it after each call.
    /// </summary>
    private static void AddVertexWithUV(MeshData meshData, Vector3[] vertices, List<Vector2> uvCoord)
    {
        var indices = meshData.GetIndices(0);
        for (var i = 0; i < vertices.Length; i++)
        {
            vertices[i] += new Vector3(-0.5f, -0.5f, Thickness*0.5f);
        }
        BuildUtils.AddFaceIndices(meshData.vertices.Count, indices);
        BuildUtils.AddVertices(meshData.vertices, vertices, Vector3.zero);
        BuildUtils.AddFaceUV(uvCoord, meshData.uv);
    }

    protected static void BuildSimpleFaceLight(MeshData mesh)
    {
        const byte lightLevel = byte.MaxValue;
        var lighting = new Color32(lightLevel, lightLevel, lightLevel, lightLevel);
        for (var i = 0; i < mesh.vertices.Count; i++)
        {
            mesh.colors.Add(lighting);
        }
    }
}
