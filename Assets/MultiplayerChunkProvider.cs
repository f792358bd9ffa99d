/*
 * Passes chunk streaming between MultiplayerClient.Instance and the listeners of ChunkIsReady.
 * Subscribe attaches the download handler and Unsubscribe detaches it, so chunks reach listeners
 * only in between. Each downloaded payload becomes a new Chunk, flagged as a spawn chunk or not,
 * and is raised through ChunkIsReady. Request and release calls forward chunk positions to the
 * client.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MultiplayerChunkProvider {

  public event Action<Chunk> ChunkIsReady;

  public void Subscribe() {
    MultiplayerClient.Instance.SetDownloadedChunk += SetDownloadedChunk;
  }

  public void Unsubscribe() {
    MultiplayerClient.Instance.SetDownloadedChunk -= SetDownloadedChunk;
  }

  private void SetDownloadedChunk(Vector2i pos, Assets.Scripts.Map.Map.ChunkContent chunkContent, bool isSpawn) {
    var chunk = new Chunk(pos, chunkContent) { IsSpawnChunk = isSpawn };
    OnChunkIsReady(chunk);
  }

  public void GetChunksRequest(List<Vector2i> chunksCoords) {
    MultiplayerClient.Instance.SubscribeChunks(chunksCoords);
  }

  public void ReleaseChunk(Vector2i chunksPosition) {
    MultiplayerClient.Instance.UnsubscribeChunk(chunksPosition);
  }

  public void ReleaseChunks(List<Vector2i> chunksCoords) {
    MultiplayerClient.Instance.UnsubscribeChunks(chunksCoords);
  }

  protected virtual void OnChunkIsReady(Chunk chunk) {
    if (ChunkIsReady != null) {
      ChunkIsReady(chunk);
    }
  }
}
