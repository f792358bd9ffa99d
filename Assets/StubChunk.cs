/*
 * Placeholder chunk created at Vector2i.Zero, whose position can be reassigned afterwards.
 */
using UnityEngine;

public class StubChunk : Chunk {
  public StubChunk() : base( Vector2i.Zero, true ) {
  }

  public void SetPosition(Vector2i position) { Position = position; }
}
