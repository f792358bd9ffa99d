/*
 * Builds the mesh of a door block: a slab one eighth of a cell deep, turned and shifted inside its
 * cell by bits of the block's data, plus vertex colours taken from the light of nearby cells.
 * BuildDoor walks the six faces and skips hidden ones. Unless only light is being rebuilt, it lets
 * BuildFace add each face's geometry, then adds that face's light. BuildDoorTool builds a two-cell
 * door from fixed data values with simple lighting. Both paths place corners through the shared
 * Vertices table.
 */
using UnityEngine;

public class DoorBuilder : CubicBlockBuilder
{
    /// <summary>
    /// Corners of the six faces of the unturned slab, which spans the whole cell in x and y and
    /// runs from -0.5 to -0.375 in z; BuildFace picks a set by (int)face.
    /// </summary>
    private static readonly Vector3[][] Vertices = new[]
    {
        new[]
        {
            new Vector3(-0.5f, -0.5f, -0.375f),
            new Vector3(-0.5f, 0.5f, -0.375f),
            new Vector3(0.5f, 0.5f, -0.375f),
            new Vector3(0.5f, -0.5f, -0.375f)
        },
        new[]
        {
            new Vector3(0.5f, -0.5f, -0.5f),
            new Vector3(0.5f, 0.5f, -0.5f),
            new Vector3(-0.5f, 0.5f, -0.5f),
            new Vector3(-0.5f, -0.5f, -0.5f)
        },
        new[]
        {
            new Vector3(0.5f, -0.5f, -0.375f),
            new Vector3(0.5f, 0.5f, -0.375f),
            new Vector3(0.5f, 0.5f, -0.5f),
            new Vector3(0.5f, -0.5f, -0.5f)
        },
        new[]
        {
            new Vector3(-0.5f, -0.5f, -0.5f),
            new Vector3(-0.5f, 0.5f, -0.5f),
            new Vector3(-0.5f, 0.5f, -0.375f),
            new Vector3(-0.5f, -0.5f, -0.375f),
        },
        new[]
        {
            new Vector3(0.5f, 0.5f, -0.5f),
            new Vector3(0.5f, 0.5f, -0.375f),
            new Vector3(-0.5f, 0.5f, -0.375f),
            new Vector3(-0.5f, 0.5f, -0.5f)
        },
        new[]
        {
            new Vector3(-0.5f, -0.5f, -0.5f),
            new Vector3(-0.5f, -0.5f, -0.375f),
            new Vector3(0.5f, -0.5f, -0.375f),
            new Vector3(0.5f, -0.5f, -0.5f)
        }
    };

    public static bool BuildDoor(Vector3i localPos, Vector3i worldPos, Map map,
        MeshData mesh, bool onlyLight, BlockData block, CubeFace? onlyFace = null)
    {
        var door = (DoorBlock) block.Block;
        byte faces = door.GetVisibleFaces(block, worldPos, map, null);
        // With no visible face nothing is added to the mesh and false is returned.
        if (faces == 0)
        {
            return false;
        }
        // Data bits read here: bits 0-1 give z, bit 2 isTop, bit 4 direction. rotation maps z
        // 0,1,2,3 to 3,0,1,2, and isTop adds one, so z 0 with isTop gives 4, a full turn of 360
        // degrees.
        var isTop = (block.Data & 4) == 4;
        byte rotation = (byte) (((block.Data & 3) + 3) % 4);
        var direction = (block.Data & 16) == 16;
        var z = (block.Data & 3);
        if (isTop)
        {
            rotation++;
        }
        for (var i = 0; i < 6; i++)
        {
            if ((faces & (1 << i)) == 0)
            {
                continue;
            }
            // BuildFace gets this untransformed face; only the light step below uses the
            // transformed one.
            var face = Faces[i];
            if (!onlyLight)
            {
                BuildFace(face, door, localPos, mesh, block.Data);
            }
            // Offset points at the neighbouring cell whose light colours this face.
            var offset = (Vector3) Vector3i.Directions[i];
            face = door.TransformFace(face, door.GetDirection(block.Data));
            if (direction)
            {
                if (z == 1 || z == 3)
                {
                    face = InvertFace(face);
                }
            }
            // For these two cases the light is read from the door's own cell instead of a
            // neighbour.
            if (
                (!isTop &&
                 face == CubeFace.Front)
                || 
                (isTop &&
                 face == CubeFace.Back))
            {
                offset = Vector3.zero;
            }
            var rotateAngle = 90;
            if (direction)
            {
                rotateAngle = -90;
            }
            var angle = rotateAngle*rotation;
            // Example: offset (1,0,0) with rotation 1 and angle 90 becomes (0,0,-1), which rounds
            // to the cell one step toward -z.
            offset = Quaternion.Euler(0, angle, 0)*offset;
            var alphaCoord = new Vector3i(Vector3i.RoundToInt(offset.x), 0, Vector3i.RoundToInt(offset.z));
            if (direction)
            {
                if (z == 1 || z == 3)
                {
                    alphaCoord *= -1;
                }
            }
            var worldAlphaPos = worldPos + alphaCoord;
            // Passes 4, the vertex count of one face, so each face gets one colour per corner.
            BuildFaceLight(map, face, worldAlphaPos, mesh, 4);
        }
        return true;
    }

    private static CubeFace InvertFace(CubeFace face)
    {
        if (face == CubeFace.Back)
        {
            return CubeFace.Front;
        }
        if (face == CubeFace.Front)
        {
            return CubeFace.Back;
        }
        return face;
    }

    /// <summary>
    /// Builds two slabs, the second raised one cell by Vector3.up, each followed by its simple
    /// light. Data 2 gives z 2 with no isTop or direction bit; 10 adds bit 3, which BuildFace's own
    /// decoding does not read, so both slabs get the same placement and differ only in the data
    /// GetFace receives.
    /// </summary>
    public static MeshData BuildDoorTool(DoorBlock block)
    {
        var meshData = new MeshData(2);
        for (var i = 0; i < 6; i++)
        {
            var face = Faces[i];
            BuildFace(face, block, Vector3.zero, meshData, 2);
            BuildSimpleFaceLight(face, meshData, 4);
            BuildFace(face, block, Vector3.up, meshData, 10);
            BuildSimpleFaceLight(face, meshData, 4);
        }
        return meshData;
    }

    /// <summary>
    /// Bits of data choose rot, a turn about Y, and position2, a shift added after the turn.
    /// Example: z 0, isTop clear, direction set gives rot 90, which maps the slab's z span
    /// -0.5..-0.375 onto x -0.5..-0.375; adding 0.875 moves it to x 0.375..0.5, the opposite side
    /// of the cell.
    /// </summary>
    private static void BuildFace(CubeFace face, DoorBlock cube, Vector3 position, MeshData mesh, byte data)
    {
        var indices = mesh.GetIndices(cube.AtlasId);
        var uv = cube.GetFace(face, CardinalDirections.None, data);
        var faceID = (int) face;
        var isTop = (data & 4) == 4;
        var rot = 0;
        var position2 = Vector3.zero;
        var z = (data & 3);
        var direction = (data & 16) == 16;
        switch (z)
        {
            case 0:
                if (!isTop)
                {
                    position2 = !direction ? Vector3.zero : new Vector3(0.875f, 0, 0);
                    rot = direction ? 90 : -90;
                }
                else
                {
                    position2 = !direction ? new Vector3(0, 0, 0.875f) : Vector3.zero;
                }
                break;
            case 1:
                if (!isTop)
                {
                    position2 = !direction ? Vector3.zero : new Vector3(0, 0, -0.875f);
                    rot = direction ? -180 : 0;
                }
                else
                {
                    position2 = !direction ? new Vector3(0.875f, 0, 0) : Vector3.zero;
                    rot = 90;
                }
                break;
            case 2:
                if (!isTop)
                {
                    position2 = !direction ? Vector3.zero : new Vector3(-0.875f, 0, 0);
                    rot = direction ? -90 : 90;
                }
                else
                {
                    position2 = !direction ? new Vector3(0, 0, -0.875f) : Vector3.zero;
                    rot = 180;
                }
                break;
            case 3:
                if (!isTop)
                {
                    position2 = !direction ? Vector3.zero : new Vector3(0, 0, 0.875f);
                    rot = direction ? 0 : 180;
                }
                else
                {
                    position2 = !direction ? new Vector3(-0.875f, 0, 0) : Vector3.zero;
                    rot = -90;
                }
                break;
        }
        // The vertex count is read before this face's vertices are appended, so the new indices
        // are based on where those vertices will start.
        BuildUtils.AddFaceIndices(mesh.vertices.Count, indices);
        var vertices = new Vector3[4];
        for (var i = 0; i < vertices.Length; i++)
        {
            var vertice = Vertices[faceID][i];
            vertices[i] = Quaternion.Euler(0, rot, 0)*vertice + position2;
        }
        BuildUtils.AddVertices(mesh.vertices, vertices, position);
        BuildUtils.AddFaceUV(uv, mesh.uv);
    }
}
