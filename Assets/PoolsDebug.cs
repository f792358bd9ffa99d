/*
 * Shows usage of three object pools on an NGUI label in debug builds and destroys itself in other
 * builds. Start takes the mesh and chunk-content caches. A coroutine then updates the label every
 * second, but only once the chunklet cache exists.
 */
using System.Collections;
using Assets.Scripts.Map;
using Assets.Scripts.Tools;
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class PoolsDebug : MonoBehaviour
{
    private UILabel _label;
    private ObjectPool<MeshData> _meshCache;
    private ObjectPool<Assets.Scripts.Map.Map.ChunkContent> _chunkContentCache;
    private GameObjectPool<ChunkletGO> _chunkletCache;
    /// <summary>
    /// Built once. The capacities are written into it, and the slots for the current counts are
    /// left open.
    /// </summary>
    private string _formatString;

    private void Awake()
    {
        if (!Debug.isDebugBuild)
        {
            Destroy(gameObject);
            return;
        }

        _label = GetComponent<UILabel>();
    }

    private void Start()
    {
        // Read once in Start. The chunklet cache is polled in the loop instead, because it may not
        // exist yet.
        _meshCache = MeshData.Cache;
        _chunkContentCache = Assets.Scripts.Map.Map.ChunkContent.Cache;
        StartCoroutine(UpdateLabel());
    }

    private IEnumerator UpdateLabel()
    {
        while (true)
        {
            if (ChunkletGO.Cache != null)
            {
                _chunkletCache = ChunkletGO.Cache;
                if (string.IsNullOrEmpty(_formatString))
                {
                    // The inner arguments put the placeholders {0}, {1} and {2} back in, so
                    // capacities of 100, 200 and 50 give "Pools: {0}/100 md, {1}/200 cc, {2}/50
                    // cgo". The capacities are read only on the first pass where the chunklet
                    // cache exists.
                    _formatString = string.Format("Pools: {0}/{1} md, {2}/{3} cc, {4}/{5} cgo",
                        "{0}", _meshCache.MaxCapacity,
                        "{1}", _chunkContentCache.MaxCapacity,
                        "{2}", _chunkletCache.MaxCapacity);
                }
                // Fills the placeholders with the current Count values, for example 3, 7 and 2
                // give "Pools: 3/100 md, 7/200 cc, 2/50 cgo".
                _label.text = string.Format(_formatString,
                    _meshCache.Count,
                    _chunkContentCache.Count,
                    _chunkletCache.Count);
            }
            yield return new WaitForSeconds(1f);
        }
    }
}
