/*
 * The scene object that shows one chunklet: a MeshFilter whose mesh has three submeshes (opaque,
 * transparent and translucent blocks) and a MeshRenderer with BlockSet's three materials. It sits
 * at the world position of the chunklet's first block, since chunklet meshes are built in local
 * block coordinates. Objects come from a shared pool under the map: Create takes one, Destroy
 * gives it back with its mesh cleared, and Disable only hides it until its chunklet shows it
 * again.
 */
using Assets.Scripts.Tools;
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class ChunkletGO : MonoBehaviour, IPoolable
{
    private MeshFilter _meshFilter;
    private MeshRenderer _meshRenderer;
    private Mesh _mesh;
    private Vector3i _position;

    /// <summary>
    /// Null until the first chunklet object is created.
    /// </summary>
    public static GameObjectPool<ChunkletGO> Cache { get; private set; }

    private static Map _cacheMap;

    public bool IsActive
    {
        get { return gameObject.activeSelf; }
    }

    /// <summary>
    /// True until a mesh with vertices is set, and again after the object goes back to the pool.
    /// </summary>
    public bool IsEmpty { get; private set; }

    private void Awake()
    {
        _meshFilter = GetComponent<MeshFilter>();
        _meshRenderer = GetComponent<MeshRenderer>();
        _mesh = new Mesh();
        _meshFilter.sharedMesh = _mesh;
        IsEmpty = true;
    }

    /// <summary>
    /// Takes an object from the pool, which is made on the first call for each map with room for
    /// every chunklet of the loaded square: with a look radius of 4 that is 11 × 11 chunks of 16.
    /// </summary>
    public static ChunkletGO Create(Vector3i chunkletPosition, Map map, Chunklet chunklet)
    {
        if (_cacheMap != map)
        {
            _cacheMap = map;
            var side = OptionsStorage.ChunkletLookRadius * 2 + 3;
            Cache = new GameObjectPool<ChunkletGO>(MapResources.Instance.ChunkletGoPrefab.gameObject, map.gameObject,
                0, side * side * Map.MaxChunkletY);
        }

        var chunkletGo = Cache.Get();
        chunkletGo._position = chunkletPosition;
        chunkletGo.name = "Chunklet " + chunkletPosition;
        chunkletGo.transform.position = Chunklet.ToWorldPosition(chunkletPosition, Vector3i.Zero);
        chunkletGo._meshRenderer.sharedMaterials = BlockSet.Instance.Materials;
        return chunkletGo;
    }

    /// <summary>
    /// Copies the built data into the mesh. Data with colours only (a light rebuild) recolours the
    /// mesh in place; data that does not fit the mesh leaves it as it was.
    /// </summary>
    public void SetMesh(MeshData meshData)
    {
        var mesh = meshData.ToMesh(_mesh, _position);
        if (mesh == null) return;
        IsEmpty = mesh.vertexCount == 0;
    }

    public void Disable()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Gives the object back to the pool.
    /// </summary>
    public void Destroy()
    {
        Cache.Put(this);
    }

    void IPoolable.OnGetFromPool()
    {
        gameObject.SetActive(true);
    }

    void IPoolable.OnPutToPool()
    {
        _mesh.Clear();
        IsEmpty = true;
        gameObject.SetActive(false);
    }
}
