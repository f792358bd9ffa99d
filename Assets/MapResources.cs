/*
 * Publishes the most recently awakened instance as a static singleton that holds the chunklet
 * prefab.
 */
using UnityEngine;

public class MapResources : MonoBehaviour {
  public static MapResources Instance { get; private set; }
  public ChunkletGO ChunkletGoPrefab;

  void Awake() { Instance = this; }
}
