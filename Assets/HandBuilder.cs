/*
 * Builds the player's hand as a box half a unit wide and deep and two units tall, turned by a
 * fixed rotation and textured from a region of a 64 by 64 skin texture chosen by
 * OptionsStorage.Skin. The six static rects are shared state: SetFace fills them for the current
 * skin and GetFace reads them, so BuildHand calls SetFace before any face is built. All geometry
 * goes into submesh 0, and lighting is appended only after every face exists.
 */
using System;
using UnityEngine;

internal class HandBuilder : CubicBlockBuilder
{
    /// <summary>
    /// UV rects per face, zero until SetFace runs.
    /// </summary>
    private static Rect _forward = new Rect(0, 0, 0, 0);
    private static Rect _back = new Rect(0, 0, 0, 0);
    private static Rect _right = new Rect(0, 0, 0, 0);
    private static Rect _left = new Rect(0, 0, 0, 0);
    private static Rect _up = new Rect(0, 0, 0, 0);
    private static Rect _down = new Rect(0, 0, 0, 0);

    private static readonly Vector3[][] Vertices = new[]
    {
        new[]
        {
            new Vector3(-0.25f, -1f, 0.25f),
            new Vector3(-0.25f, 1f, 0.25f),
            new Vector3(0.25f, 1f, 0.25f),
            new Vector3(0.25f, -1f, 0.25f)
        },
        new[]
        {
            new Vector3(0.25f, -1f, -0.25f),
            new Vector3(0.25f, 1f, -0.25f),
            new Vector3(-0.25f, 1f, -0.25f),
            new Vector3(-0.25f, -1f, -0.25f)
        },
        new[]
        {
            new Vector3(0.25f, -1f, 0.25f),
            new Vector3(0.25f, 1f, 0.25f),
            new Vector3(0.25f, 1f, -0.25f),
            new Vector3(0.25f, -1f, -0.25f)
        },
        new[]
        {
            new Vector3(-0.25f, -1f, -0.25f),
            new Vector3(-0.25f, 1f, -0.25f),
            new Vector3(-0.25f, 1f, 0.25f),
            new Vector3(-0.25f, -1f, 0.25f)
        },
        new[]
        {
            new Vector3(0.25f, 1f, -0.25f),
            new Vector3(0.25f, 1f, 0.25f),
            new Vector3(-0.25f, 1f, 0.25f),
            new Vector3(-0.25f, 1f, -0.25f)
        },
        new[]
        {
            new Vector3(-0.25f, -1f, -0.25f),
            new Vector3(-0.25f, -1f, 0.25f),
            new Vector3(0.25f, -1f, 0.25f),
            new Vector3(0.25f, -1f, -0.25f)
        }
    };

    /// <summary>
    /// Read as x,y pairs, pair k belonging to the face whose value is k.
    /// </summary>
    private static readonly byte[] TexCoords =
    {
        13,
        5,
        10,
        5,
        11,
        5,
        12,
        5,
        11,
        4,
        12,
        4
    };

    public static MeshData BuildHand()
    {
        SetFace();
        // Taken from MeshData's pool, which MeshData.Dispose refills.
        var mesh = MeshData.Create();
        for (var i = 0; i < 6; i++)
        {
            var face = Faces[i];
            BuildFace(face, mesh, Vector3.zero);
        }
        // Colours are appended in the same face order as the geometry, four per face, so colour
        // block k lines up with face k's vertices; the face argument is not the face being
        // coloured: Top is passed for faces 0, 2 and 3, Front for 1, 4 and 5.
        BuildSimpleFaceLight(CubeFace.Top, mesh, Vertices[0].Length);
        BuildSimpleFaceLight(CubeFace.Front, mesh, Vertices[1].Length);
        BuildSimpleFaceLight(CubeFace.Top, mesh, Vertices[2].Length);
        BuildSimpleFaceLight(CubeFace.Top, mesh, Vertices[3].Length);
        BuildSimpleFaceLight(CubeFace.Front, mesh, Vertices[4].Length);
        BuildSimpleFaceLight(CubeFace.Front, mesh, Vertices[5].Length);
        return mesh;
    }

    private static void BuildFace(CubeFace face, MeshData mesh, Vector3 position)
    {
        var indices = mesh.GetIndices(0);
        BuildUtils.AddFaceIndices(mesh.vertices.Count, indices);
        var uv = GetFace(face);
        var faceID = (int) face;
        var vertices = new Vector3[4];
        // The same fixed rotation is applied to every vertex before it is added, with no
        // translation besides position.
        var rotation = Quaternion.Euler(26.3f, 342.0f, 146.0f);
        for (var i = 0; i < vertices.Length; i++)
        {
            var vertice = Vertices[faceID][i];
            vertices[i] = rotation*vertice;
        }
        BuildUtils.AddVertices(mesh.vertices, vertices, position);
        BuildUtils.AddFaceUV(uv, mesh.uv);
    }

    private static void SetFace()
    {

        var offset = GetOffset(OptionsStorage.Skin);

        // Side faces take a 1 by 3 texel rect; cases 4 and 5 redo it as 1 by 1.
        foreach (var i in Enum.GetValues(typeof (CubeFace)))
        {
            var texRect = ConvertCoords(TexCoords[((int)i)*2], TexCoords[((int)i)*2+1], offset, 1f, 3f);
            switch ((int) i)
            {
                case 0:
                    _forward = texRect;
                    break;
                case 1:
                    _back = texRect;
                    break;
                case 2:
                    _right = texRect;
                    break;
                case 3:
                    _left = texRect;
                    break;
                case 4:
                    texRect = ConvertCoords(TexCoords[((int)i)*2], TexCoords[((int)i)*2+1], offset, 1f, 1f);
                    _up = texRect;
                    break;
                case 5:
                    texRect = ConvertCoords(TexCoords[((int)i)*2], TexCoords[((int)i)*2+1], offset, 1f, 1f);
                    _down = texRect;
                    break;
            }
        }
    }

    /// <summary>
    /// Skins sit four to a row, each 16 texels wide and 8 tall. Example: skin 5 gives row 1 and
    /// column 5 - 4 = 1, so the offset is (16, 8).
    /// </summary>
    private static Vector2 GetOffset(int skinID)
    {
        int line = skinID/4;
        int col = skinID - line*4;
        int row = skinID/4;
        return new Vector2(col*16, row*8);
    }

    private static Rect GetFace(CubeFace face)
    {
        switch (face)
        {
            case CubeFace.Front:
                return _forward;
            case CubeFace.Back:
                return _back;
            case CubeFace.Right:
                return _right;
            case CubeFace.Left:
                return _left;
            case CubeFace.Top:
                return _up;
            case CubeFace.Bottom:
                return _down;
            default:
                return new Rect(0, 0, 0, 0);
        }
    }

    /// <summary>
    /// Builds a pixel rect at the table position plus the skin offset and converts it to normalized
    /// UVs for a 64 by 64 texture.
    /// </summary>
    private static Rect ConvertCoords(short x, short y, Vector2 offset, float scaleX = 1, float scaleY = 1)
    {
        return NGUIMath.ConvertToTexCoords(new Rect(x + offset.x, y + offset.y, scaleX, scaleY),
            64, 64);
    }
}
