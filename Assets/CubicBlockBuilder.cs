/*
 * Provides the shared face machinery for cube-shaped blocks: fixed corner tables, a per-face base
 * brightness and builders for plain, direction-facing and rotated cubes. Each builder gets a
 * six-bit visibility mask from the block and walks faces in the Faces order. For each visible face
 * it appends indices, vertices and UVs unless only lighting is requested, and always appends one
 * color per vertex sampled from the cell the block names for that face. That light is the larger
 * of sky light with the global sun offset and block light, scaled by the face's base brightness.
 * Tool meshes skip the map and use base brightness alone, and Bounds2Vertices turns an
 * axis-aligned box into face corner tables.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class CubicBlockBuilder
{
    /// <summary>
    /// Indexed by (int)face and multiplied by the light coefficient in BuildFaceLight; the fifth
    /// entry, 255, is the only one at full brightness.
    /// </summary>
    public static readonly byte[] BaseFaceLight = { 230, 230, 205, 205, 255, 205 };

    /// <summary>
    /// Bit f of a visibility mask refers to Faces[f], and the vertex tables are indexed in this
    /// same order.
    /// </summary>
    public static readonly CubeFace[] Faces = { CubeFace.Front, CubeFace.Back, CubeFace.Right, CubeFace.Left, CubeFace.Top, CubeFace.Bottom };

    #region Vertices

    /// <summary>
    /// A unit cube centred on the origin, four corners per face in the same face order as Faces.
    /// </summary>
    public static readonly Vector3[][] SimpleCubeVertices = new[]
    {
        // Front (+Z)
        new[]
        {
            new Vector3(-0.5f, -0.5f, 0.5f), //0
            new Vector3(-0.5f, 0.5f, 0.5f), //1
            new Vector3(0.5f, 0.5f, 0.5f), //2
            new Vector3(0.5f, -0.5f, 0.5f), //3
        },
        // back (-z
        new[]
        {
            new Vector3(0.5f, -0.5f, -0.5f), //0
            new Vector3(0.5f, 0.5f, -0.5f), //1
            new Vector3(-0.5f, 0.5f, -0.5f), //2
            new Vector3(-0.5f, -0.5f, -0.5f), //3
        },
        // right (+X)
        new[]
        {
            new Vector3(0.5f, -0.5f, 0.5f),//0
            new Vector3(0.5f, 0.5f, 0.5f),//1
            new Vector3(0.5f, 0.5f, -0.5f),//2
            new Vector3(0.5f, -0.5f, -0.5f),//3
        },
        // left (-x)
        new[]
        {
            new Vector3(-0.5f, -0.5f, -0.5f), //0
            new Vector3(-0.5f, 0.5f, -0.5f), //1
            new Vector3(-0.5f, 0.5f, 0.5f), //2
            new Vector3(-0.5f, -0.5f, 0.5f), //3
        },
        // top (+Y)
        new[]
        {
            new Vector3(0.5f, 0.5f, -0.5f), //0
            new Vector3(0.5f, 0.5f, 0.5f), //1
            new Vector3(-0.5f, 0.5f, 0.5f), //2
            new Vector3(-0.5f, 0.5f, -0.5f), //3
        },
        // bottom (-Y)
        new[]
        {
            new Vector3(-0.5f, -0.5f, -0.5f),//0
            new Vector3(-0.5f, -0.5f, 0.5f),//1
            new Vector3(0.5f, -0.5f, 0.5f),//2
            new Vector3(0.5f, -0.5f, -0.5f),//3
        }
    };

    /// <summary>
    /// Bounds2Vertices scales these by a box's extents and shifts them by its center; with extents
    /// 0.5 and center zero they reproduce SimpleCubeVertices.
    /// </summary>
    public static readonly Vector3[][] VerticesTemplate = new[]  // SimpleCubeVertices with areas of each block instead of 0.5f
    {
        new[]
        {
            new Vector3(-1f, -1f, 1f), //0
            new Vector3(-1f, 1f, 1f), //1
            new Vector3(1f, 1f, 1f), //2
            new Vector3(1f, -1f, 1f), //3
        },                
        new[]       
        {           
            new Vector3(1f, -1f, -1f), //0
            new Vector3(1f, 1f, -1f), //1
            new Vector3(-1f, 1f, -1f), //2
            new Vector3(-1f, -1f, -1f), //3
        },    
        new[]
        {
            new Vector3(1f, -1f, 1f),//0
            new Vector3(1f, 1f, 1f),//1
            new Vector3(1f, 1f, -1f),//2
            new Vector3(1f, -1f, -1f),//3
        },    
        new[]
        {
            new Vector3(-1f, -1f, -1f), //0
            new Vector3(-1f, 1f, -1f), //1
            new Vector3(-1f, 1f, 1f), //2
            new Vector3(-1f, -1f, 1f), //3
        },    
        new[]
        {
            new Vector3(1f, 1f, -1f), //0
            new Vector3(1f, 1f, 1f), //1
            new Vector3(-1f, 1f, 1f), //2
            new Vector3(-1f, 1f, -1f), //3
        },    
        new[]
        {
            new Vector3(-1f, -1f, -1f),//0
            new Vector3(-1f, -1f, 1f),//1
            new Vector3(1f, -1f, 1f),//2
            new Vector3(1f, -1f, -1f),//3
        },
    };    

    #endregion

    public static bool BuildSimpleCube(Vector3i localPos, Vector3i worldPos, Map map, MeshData mesh, bool onlyLight, BlockData blockData, Block block, CubeFace? onlyFace = null)
    {
        var vertices = block.Vertices;

        var visibleFaces = block.GetVisibleFaces(blockData, worldPos, map, onlyFace);
        // Nothing is appended for a fully hidden block; the false result lets the caller clear its
        // bit 6 flag.
        if (visibleFaces == 0) return false;

        for (var f = 0; f < 6; f++)
        {
            if ((visibleFaces & (1 << f)) != 0)
            {
                var face = Faces[f];
                if (!onlyLight) BuildFace(face, block, localPos, mesh, vertices[f], blockData.Data);
                // Light is sampled at the cell given by the block's offset for this face.
                var alpha = worldPos + block.GetAlphaCoords(face);

                // Colors are appended even when onlyLight is set, face by face in the same order
                // as a full build.
                BuildFaceLight(map, face, alpha, mesh, vertices[f].Length);
            }
        }
        return true;
    }

    public static bool BuildDirectionalCube(Vector3i localPos, Vector3i worldPos, Map map, MeshData mesh, bool onlyLight, BlockData blockData, Block block, CubeFace? onlyFace = null)
    {
        var direction = block.GetDirection(blockData.Data);
        var vertices = block.Vertices;
        var visibleFaces = block.GetVisibleFaces(blockData, worldPos, map, onlyFace);
        if (visibleFaces == 0) return false;

        for (var f = 0; f < 6; f++)
        {
            if ((visibleFaces & (1 << f)) != 0)
            {
                var face = Faces[f];
                // The texture is chosen by the world-facing face, while geometry and light follow
                // the face it maps to for this direction. This moves the texture onto whichever
                // side the block faces.
                var meshFace = block.TransformFace(face, direction);
                if (!onlyLight) BuildFace(face, block, localPos, mesh, vertices[(int)meshFace], blockData.Data);
                var alpha = worldPos + block.GetAlphaCoords(meshFace);
                // The color count is fixed at four, so these vertex tables must hold exactly four
                // corners per face.
                BuildFaceLight(map, meshFace, alpha, mesh, 4);
            }
        }
        return true;
    }

    public static bool BuildAsymmetricCube(Vector3i localPos, Vector3i worldPos, Map map, MeshData mesh, bool onlyLight, BlockData blockData, AsymmetricBlock block, CubeFace? onlyFace = null)
    {
        var direction = block.GetDirection((int)blockData.Data);
        var vertices = block.Vertices;
        var visibleFaces = block.GetVisibleFaces(blockData, worldPos, map, onlyFace);
        if (visibleFaces == 0) return false;

        for (var f = 0; f < 6; f++)
        {
            if ((visibleFaces & (1 << f)) != 0)
            {
                var face = Faces[f];
                if (!onlyLight)
                {
                    // The block's table is shared, so it is copied before rotating; Vector3 is a
                    // struct, so a shallow array clone is enough.
                    var curVertives = (Vector3[])vertices[f].Clone();
                    // None leaves the corners as stored.
                    if (direction != CardinalDirections.None)
                    {
                        var q = block.DirectionToRotation(direction);
                        for (int i = 0; i < curVertives.Length; i++)
                        {
                            var vertex = curVertives[i];

                            vertex = q * vertex;
                            curVertives[i] = vertex;
                        }
                    }

                    BuildFace(face, block, localPos, mesh, curVertives, blockData.Data);
                }
                // Geometry is rotated per vertex, but light is sampled beside the face that
                // TransformFace maps to for this direction.
                var meshFace = block.TransformFace(face, direction);
                var alpha = worldPos + block.GetAlphaCoords(meshFace);
                BuildFaceLight(map, meshFace, alpha, mesh, 4);
            }
        }
        return true;
    }

    /// <summary>
    /// Builds a detached mesh for a block preview with no map: every face is emitted, and
    /// brightness is the base value alone.
    /// </summary>
    public static MeshData BuildCubeTool(Block block, byte metaData = 0)
    {
        var vertices = block.Vertices;

        var cube = new MeshData(3);

        for (var f = 0; f < 6; f++)
        {
            var face = Faces[f];

            BuildFace(face, block, Vector3.zero, cube, vertices[f], metaData);
            BuildSimpleFaceLight(face, cube, 4);
        }

        return cube;
    }

    private static void BuildFace(CubeFace face, Block block, Vector3 position, MeshData mesh, Vector3[] vertices, byte metaData = 0)
    {
        var indices = mesh.GetIndices(block.AtlasId);
        // The texture is always looked up with North, so facing never changes the UVs here.
        var textureCoordinates = block.GetFace(face, CardinalDirections.North, metaData);
        // Indices start at the current vertex count and must be added before the vertices they
        // refer to.
        BuildUtils.AddFaceIndices(mesh.vertices.Count, indices);
        BuildUtils.AddVertices(mesh.vertices, vertices, position);
        BuildUtils.AddFaceUV(textureCoordinates, mesh.uv);
    }

    protected static int BuildFaceLight(Map map, CubeFace face, Vector3i alphaCoord, MeshData mesh, int vertexCount = 4)
    {
        // The default is full light (15) for cells under open sky while the sun offset is zero;
        // the map is read only otherwise.
        var lightLevel = 15;

        if ((SunLightController.CurrentLightLevelOffset != 0) || (!LightComputer.IsSunLight(alphaCoord)))
        {
            var blockData = map.GetBlockData(alphaCoord);
            // Example: sky light 12, offset -4 and block light 5 give max(0, 8, 5) = 8; the zero
            // floor keeps a large negative offset from giving a negative index.
            lightLevel = Mathf.Max(0, blockData.SkyLight + SunLightController.CurrentLightLevelOffset, blockData.BlockLight);
        }

        // The product is truncated to a byte; for example, base 205 with a coefficient of 0.5
        // gives 102.
        var faceBrightness = (byte)(BaseFaceLight[(int)face] * LightComputer.LightCoef[lightLevel]);

        var light = new Color32(faceBrightness, faceBrightness, faceBrightness, 255);
        for (var i = 0; i < vertexCount; i++)
        {
            mesh.colors.Add(light);
        }

        return lightLevel;
    }

    protected static void BuildSimpleFaceLight(CubeFace face, MeshData mesh, int vertexCount = 4)
    {
        var faceBrightness = BaseFaceLight[(int)face];
        var light = new Color32(faceBrightness, faceBrightness, faceBrightness, 255);
        for (var i = 0; i < vertexCount; i++)
            mesh.colors.Add(light);
    }

    /// <summary>
    /// Turns an axis-aligned box into six four-corner faces in the same order as
    /// SimpleCubeVertices. Example: center (0, 0.5, 0) and extents (0.5, 0.5, 0.5) put the front
    /// face's first corner at (-0.5, 0, 0.5).
    /// </summary>
    public static Vector3[][] Bounds2Vertices(Bounds bound)
    {
        var extents = bound.extents;
        var center = bound.center;

        // GetLength(0) on a jagged array equals its Length, so answer gets one entry per face.
        var answer = new Vector3[VerticesTemplate.GetLength(0)][];
        for (var i = 0; i < VerticesTemplate.Length; i++) // direction
        {
            answer[i] = new Vector3[VerticesTemplate[i].Length];
            for (var j = 0; j < VerticesTemplate[i].Length; j++) // bound coordinates in every direction
            {
                var x = VerticesTemplate[i][j].x * extents.x + center.x;
                var y = VerticesTemplate[i][j].y * extents.y + center.y;
                var z = VerticesTemplate[i][j].z * extents.z + center.z;
                answer[i][j] = new Vector3(x, y, z);
            }
        }

        return answer;
    }

}
