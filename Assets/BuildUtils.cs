/*
 * Appends the pieces of a quad face to a mesh's lists. The builders' corner tables list each
 * face's four corners in one turn: bottom, top, top, bottom, going from right to left as seen from
 * outside the face. AddFaceIndices turns the next four vertices into two triangles wound
 * clockwise as seen from outside, which is Unity's front side, and AddFaceUV gives the same four
 * corners the texture's corners so the picture is upright and not mirrored from outside.
 * Indices are written before the vertices they refer to, so the vertex count passed in is the
 * index of the face's first corner.
 */
using System.Collections.Generic;
using UnityEngine;

public static class BuildUtils
{
    /// <summary>
    /// Corners 2, 1, 0 and 3, 2, 0 of the face.
    /// </summary>
    private static readonly int[] FaceIndices = { 2, 1, 0, 3, 2, 0 };

    /// <summary>
    /// Two triangles for the quad whose first corner will be vertex number vertexCount: with 8
    /// vertices already in the mesh, it adds 10, 9, 8, 11, 10, 8.
    /// </summary>
    public static void AddFaceIndices(int vertexCount, List<int> indices)
    {
        AddIndices(indices, FaceIndices, vertexCount);
    }

    /// <summary>
    /// Adds each of the given indices shifted by offset.
    /// </summary>
    public static void AddIndices(List<int> target, int[] indices, int offset)
    {
        for (var i = 0; i < indices.Length; i++)
        {
            target.Add(indices[i] + offset);
        }
    }

    /// <summary>
    /// Adds each corner moved by offset, usually the block's position in the chunklet.
    /// </summary>
    public static void AddVertices(List<Vector3> target, Vector3[] vertices, Vector3 offset)
    {
        for (var i = 0; i < vertices.Length; i++)
        {
            target.Add(vertices[i] + offset);
        }
    }

    /// <summary>
    /// The four texture corners for the four face corners: bottom right, top right, top left,
    /// bottom left of the rectangle.
    /// </summary>
    public static void AddFaceUV(Rect uvRect, List<Vector2> uv)
    {
        uv.Add(new Vector2(uvRect.xMax, uvRect.yMin));
        uv.Add(new Vector2(uvRect.xMax, uvRect.yMax));
        uv.Add(new Vector2(uvRect.xMin, uvRect.yMax));
        uv.Add(new Vector2(uvRect.xMin, uvRect.yMin));
    }

    /// <summary>
    /// Texture coordinates worked out by the caller, one per corner, added as they are.
    /// </summary>
    public static void AddFaceUV(List<Vector2> uvCoords, List<Vector2> uv)
    {
        uv.AddRange(uvCoords);
    }
}
