/*
 * Appends a one-unit square quad, centred on the origin in the XY plane, to submesh 0 with UVs
 * from a given rect.
 */
using UnityEngine;

public class PlaneBuilder
{
    private static Vector3[] vertices =
        {
            new Vector3(-0.5f, -0.5f, 0.0f),
            new Vector3(-0.5f, 0.5f, 0.0f),
            new Vector3(0.5f, 0.5f, 0.0f),
            new Vector3(0.5f, -0.5f, 0.0f)
        };
     
    /// <summary>
    /// Both triangles appear twice with opposite winding, so the quad shows from either side.
    /// </summary>
    private static int[] indices = new int[]
    {
        2, 1, 0, 3, 2, 0, 0, 2, 3, 0, 1, 2
    };
     
    public static void BuildPlane(Rect uvRect, MeshData mesh)
    {
        BuildUtils.AddIndices(mesh.GetIndices(0), indices, mesh.vertices.Count);
        BuildUtils.AddVertices(mesh.vertices, vertices, Vector3.zero);
        BuildUtils.AddFaceUV(uvRect, mesh.uv);
    }
}
