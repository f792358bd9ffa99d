/*
 * Holds vertex, UV, colour and per-submesh index lists while a mesh is built, and copies them into
 * a Unity Mesh. Instances can be pooled: Create takes one from Cache under a lock, Dispose puts it
 * back, and putting it back clears it. Empty is a shared instance that Dispose ignores.
 */
using System;
using Assets.Scripts.Tools;
using UnityEngine;
using System.Collections.Generic;

public class MeshData : IPoolable
{
    /// <summary>
    /// Number of index lists every instance gets; the subMeshCount passed to the constructor is
    /// overwritten with this.
    /// </summary>
    private const int DirtyHack = 3;

    // vertices
    public readonly List<Vector3> vertices = new List<Vector3>();

    // uv
    public readonly List<Vector2> uv = new List<Vector2>();

    // color
    public readonly List<Color32> colors = new List<Color32>();

    // triangle for each textures
    private readonly List<int>[] indices;
    /// <summary>
    /// Set by Dispose and reset by Create; a second Dispose on the same object throws.
    /// </summary>
    private bool _isDisposed;

    public MeshData() : this(DirtyHack)
    {
    }

    public MeshData(int subMeshCount)
    {
        subMeshCount = DirtyHack;
        indices = new List<int>[subMeshCount];
        for (var i = 0; i < subMeshCount; i++)
        {
            indices[i] = new List<int>();
        }
    }


    private MeshData(Mesh mesh) : this(mesh.subMeshCount)
    {
        vertices.AddRange(mesh.vertices);
        uv.AddRange(mesh.uv);
        colors.AddRange(mesh.colors32);
        for (var i = 0; i < mesh.subMeshCount; i++)
        {
            indices[i].AddRange(mesh.GetTriangles(i));
        }
    }
    public static readonly MeshData Empty = new MeshData(DirtyHack);
    public static readonly ObjectPool<MeshData> Cache = new ObjectPool<MeshData>(0, 0);

    void IPoolable.OnGetFromPool()
    {
    }

    void IPoolable.OnPutToPool()
    {
        Clear();
    }

    /// <summary>
    /// index must be below 3, the number of index lists.
    /// </summary>
    public List<int> GetIndices(int index)
    {
        return indices[index];
    }

    public void Clear()
    {
        vertices.Clear();
        uv.Clear();
        colors.Clear();
        for (var i = 0; i < indices.Length; i++)
        {
            indices[i].Clear();
        }
    }

    public Mesh ToMesh()
    {
        return ToMesh(null);
    }

    public Mesh ToMesh(Mesh mesh, Vector3i? debugChunkletPos = null)
    {
        if (mesh == null)
        {
            mesh = new Mesh();
        }
        // No vertices but some colours: the new colours replace those of the existing mesh when
        // the counts match; otherwise a warning is logged and null is returned, so callers must
        // handle null. The colours stay in this object in that branch.
        if (vertices.Count == 0) 
        {
            if (colors.Count > 0)
            {
                // Part of vertices may be lost in processing somewhere.
                // The mesh would contain corrupted indices information and
                // would be later used by the GPU in a way that would stall
                // the Unity main thread for several seconds.
                if (colors.Count == mesh.vertexCount)
                {
                    mesh.colors32 = colors.ToArray();
                }
                else
                {
                    Logger.LogWarning(string.Format("Mesh {2} is invalid! meshData colors: {0}, mesh vertices: {1}", colors.Count, mesh.vertexCount,
                        debugChunkletPos.HasValue ? debugChunkletPos.Value.ToString() : "unknown"));
                    mesh = null;
                }
            }
            else
            {
                mesh.Clear();
            }
        }
        else
        {
            // Submesh count is set to 3 before each index list is set; afterwards this object is
            // cleared, so a second ToMesh call takes the empty branch.
            mesh.Clear();
            mesh.vertices = vertices.ToArray();
            mesh.colors32 = colors.ToArray();
            mesh.uv = uv.ToArray();
            mesh.subMeshCount = indices.Length;
            for (var i = 0; i < indices.Length; i++)
            {
                mesh.SetTriangles(indices[i].ToArray(), i);
            }
            Clear();
        }

        return mesh;
    }

    /// <summary>
    /// Turns every vertex about the origin.
    /// </summary>
    public void Rotate(Quaternion rotation) 
    {        
        for (int i = 0; i < vertices.Count; i++)
        {
            vertices[i] = rotation * vertices[i];
        }
    }
    public void Translate(Vector3 translate)
    {
        for (int i = 0; i < vertices.Count; i++)
        {
            Vector3 vector = vertices[i];
            vector += translate;
            vertices[i] = vector;
        }
    }
    public static MeshData Create()
    {
        // The lock guards Cache, which Dispose also uses.
        lock (Cache)
        {
            var obj = Cache.Get();
            obj._isDisposed = false;
            return obj;
        }
    }
    public static void Dispose(MeshData me)
    {
        // Empty is shared and never pooled.
        if (me == Empty)
        {
            return;
        }
        if (me._isDisposed)
        {
            throw new ArgumentException("Already disposed");
        }
        lock (Cache)
        {
            me._isDisposed = true;
            Cache.Put(me);
        }
    }
}
