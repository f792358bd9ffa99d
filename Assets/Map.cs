/*
 * Holds the loaded world as a grid of chunks and answers block reads and writes, collision,
 * liquid, material and entity queries by turning block coordinates into a chunk position plus a
 * local position. Init creates the grid and must run before any lookup, and Awake hands this
 * instance to the static Map fields of Entity, Chunk, Chunklet and LightComputer. Lookups that
 * fall outside the grid or hit an empty slot return one shared static stub chunk or stub chunklet
 * instead of null, and that stub is moved to the requested position each time.
 * SetBlockAndRecompute and RemoveBlock write through SetBlock, then raise the block events,
 * rebuild the affected chunklets, flag neighbouring blocks as changed and update the height map
 * and lighting.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;

[AddComponentMenu("Map/Map")]
public class Map : MonoBehaviour, IEnumerable<Chunk> {
  public const int MaxBlockY = 256;
  public const int MaxChunkletY = 16;
  /// <summary>
  /// Padding that the entity queries add on x and z before mapping a box to chunks, so chunks up to
  /// this many units beyond the box are also searched.
  /// </summary>
  public const float MaxEntityRadius = 2f;

  public delegate void SetBlockDelegate(Vector3i cursorPosition, byte blockId, byte prevBlockId, byte blockData, byte prevBlockData);

  public delegate void UseBlockDelegate(Vector3i cursorPosition);

  public ItemSet ItemSet;
  /// <summary>
  /// Grid indexed by chunk position. It is null until Init runs and again after OnDestroy, so block
  /// and chunk lookups need Init first.
  /// </summary>
  private Grid<Chunk> _chunks;
  private Player _player;
  private Assets.Scripts.Tools.Tuple<Vector2i, Chunk> _chunkCache;
  SurvivalController _survivalController;
  /// <summary>
  /// Result buffer shared by both collision queries and cleared at the start of each call, so a
  /// returned list is only valid until the next collision query.
  /// </summary>
  readonly List<AABB> _collidingBoundingBoxes = new List<AABB>();
  /// <summary>
  /// Scratch list that GetResizeParameters passes to Bounds2i.Substract for both directions.
  /// </summary>
  List<Vector2i> _tempBoundsList = new List<Vector2i>();
  /// <summary>
  /// One static instance shared by the missing-chunk lookups and rebuilt in Awake. Its position is
  /// rewritten on each miss, so a returned stub describes only the latest request and should not be
  /// kept.
  /// </summary>
  static StubChunk _stubChunk;
  static ChunkletStub _stubChunklet;

  public event SetBlockDelegate SetBlockEvent;

  public event UseBlockDelegate UseBlockEvent;

  public event Action<Vector3i, BlockData> BlockAdded;

  public event Action<Vector3i, BlockData> BlockRemoved;

  public event Action<Vector3i, List<ItemStack>, byte> BlockHarvested;

  public event Action<Vector3i, BlockData> BlockActioned;

  IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

  /// <summary>
  /// Minimum chunk.
  /// </summary>
  /// <value>The min chunk.</value>
  public Vector2i MinChunk { get { return new Vector2i(_chunks.MinX, _chunks.MinZ); } }

  /// <summary>
  /// Maximum chunk.
  /// </summary>
  /// <value>The max chunk.</value>
  public Vector2i MaxChunk { get { return new Vector2i(_chunks.MaxX, _chunks.MaxZ); } }

  /// <summary>
  /// The seed.
  /// </summary>
  /// <value>The seed.</value>
  public int Seed { get; private set; }

  /// <summary>
  /// Gets the limits.
  /// </summary>
  /// <value>The limits.</value>
  public Bounds2i Limits { get; private set; }

  /// <summary>
  /// Passes both the new and the previous id and data to the handlers, and does nothing when no
  /// handler is attached.
  /// </summary>
  public void OnSetBlock(Vector3i cursorPosition, byte blockId, byte prevBlockId, byte blockData, byte prevBlockData) {
    if (SetBlockEvent == null) {
      return;
    }
    SetBlockEvent.Invoke(cursorPosition, blockId, prevBlockId, blockData, prevBlockData);
  }

  public void OnUseBlock(Vector3i cursorPosition) {
    if (UseBlockEvent == null) {
      return;
    }
    UseBlockEvent.Invoke(cursorPosition);
  }

  /// <summary>
  /// Gets the survival controller
  /// </summary>
  /// <value>survivalcontroller.</value>
  public SurvivalController SurvivalController {
    // Creative mode rejects access outright. In survival the component is added to this GameObject
    // on first access, and the cached one is returned afterwards.
    get {
      if (!Globals.IsSurvival) {
        throw new InvalidOperationException("SurvivalController shouldn't be used in Creative mode!");
      }
      return _survivalController ?? (_survivalController = gameObject.AddComponent<SurvivalController>());
    }
  }

  void Awake() {
    // Single throws unless exactly one active Player is found, so the scene must contain exactly
    // one.
    _player = NGUITools.FindActive<Player>().Single();
    // Publishes this map to the static Map fields of other classes, so a later Map's Awake
    // overwrites them.
    Entity.Map = this;
    Chunk.Map = this;
    Chunklet.Map = this;
    // The stub chunklet is built on the stub chunk, so the chunk has to be created first.
    _stubChunk = new StubChunk();
    _stubChunklet = new ChunkletStub(_stubChunk);
    LightComputer.Map = this;
  }

  IEnumerator MapStats() {
    while (true) {
      if (_chunks != null) {
        int visibles = 0;
        foreach (Chunk chunk in _chunks) {
          for (int i = 0; i < chunk.Chunklets.Length; i++) {
            if (chunk.Chunklets[i].IsVisible) {
              visibles++;
            }
          }
        }

        name = string.Format("Map (visibles: {0})", visibles);
      }
      yield return new WaitForSeconds(1f);
    }
  }

  void OnDestroy() { _chunks = null; }

  /// <summary>
  /// Initialize Map
  /// </summary>
  /// <param name="size">Size.</param>
  /// <param name="limits">Limits.</param>
  /// <param name="seed">Seed.</param>
  public void Init(Bounds2i size, Bounds2i limits, int seed) {
    // The grid spans size, while Limits separately restricts what IsCorrectChunkPosition accepts,
    // so a position can have a valid grid index yet lie outside the limits.
    _chunks = new Grid<Chunk>(size.Min, size.Max);
    Limits = limits;
    Seed = seed;
  }

  /// <summary>
  /// Marks the chunklet at a chunklet position as dirty by priority. A position that misses gets a
  /// stub chunklet, and that stub receives the mark instead.
  /// </summary>
  Chunklet Build(Vector3i chunkletPosition) {
    Chunklet chunklet = GetChunkletData(chunkletPosition);
    chunklet.SetPriorityDirty();
    return chunklet;
  }

  /// <summary>
  /// Gets the block data.
  /// </summary>
  /// <param name="pos">Position.</param>
  public BlockData GetBlockData(Vector3i pos) {
    return GetBlockData(pos.x, pos.y, pos.z);
  }

  /// <summary>
  /// Gets the block data.
  /// </summary>
  /// <param name="x">The x coordinate in chunk.</param>
  /// <param name="y">The y coordinate in chunk.</param>
  /// <param name="z">The z coordinate in chunk.</param>
  public BlockData GetBlockData(int x, int y, int z) {
    // The inputs are map-wide block coordinates: x and z pick the chunk, and the local position
    // addresses the block inside it. A missing or out-of-grid chunk yields the stub chunk's block.
    var chunkPosition = Chunk.ToChunkPosition(x, z);
    var chunk = GetChunk(chunkPosition);

    var localPosition = Chunk.ToLocalPosition(x, y, z);

    var block = chunk.GetBlock(localPosition);
    return block;
  }

  /// <summary>
  /// Gets the block.
  /// </summary>
  /// <param name="pos">Position.</param>
  public Block GetBlock(Vector3i pos) {
    return GetBlockData(pos).Block;
  }

  /// <summary>
  /// Gets the block.
  /// </summary>
  /// <param name="x">The x coordinate in chunk.</param>
  /// <param name="y">The y coordinate in chunk.</param>
  /// <param name="z">The z coordinate in chunk.</param>
  public Block GetBlock(int x, int y, int z) {
    return GetBlockData(x, y, z).Block;
  }

  /// <summary>
  /// Gets the block set.
  /// </summary>
  /// <returns>The block set.</returns>
  public BlockSet GetBlockSet() {
    return BlockSet.Instance;
  }

  /// <summary>
  /// Gets the chunklet data.
  /// </summary>
  /// <param name="pos">Position.</param>
  public Chunklet GetChunkletData(Vector3i pos) {
    // Chunklet heights outside 0 to MaxChunkletY - 1, such as y = 16 or y = -1, get the shared
    // stub chunklet moved to the requested position.
    if (pos.y < 0 || pos.y >= Map.MaxChunkletY) {
      _stubChunklet.SetPosition(pos);
      return _stubChunklet;
    }

    // Here x and z are chunk indices, not block coordinates. A position outside the grid or
    // Limits, or an empty slot, is answered from the stub chunk's chunklet at the same height.
    if (!IsCorrectChunkPosition((Vector2i)pos) || _chunks.Get(pos.x, pos.z) == null) {
      _stubChunk.SetPosition((Vector2i)pos);
      return _stubChunk.Chunklets[pos.y];
    }

    Chunklet[] chunklets = _chunks.Get(pos.x, pos.z).Chunklets;
    if (chunklets == null) {
      return _stubChunklet;
    }

    Chunklet chunklet = chunklets[pos.y];
    return chunklet;
  }

  public bool IsCorrectChunkPosition(Vector2i position) {
    return _chunks.IsCorrectIndex(position) && Limits.Contains(position);
  }

  public bool IsCorrectChunkletPosition(Vector3i position) {
    return IsCorrectChunkPosition((Vector2i)position) && position.y >= 0 && position.y < Map.MaxChunkletY;
  }

  /// <summary>
  /// Gets the chunk.
  /// </summary>
  /// <param name="chunkPos">Chunk position.</param>
  public Chunk GetChunk(Vector2i chunkPos) {
    // Unlike GetChunkInstance, this checks only the grid index, not Limits, and never creates a
    // chunk; a miss returns the repositioned shared stub.
    if (!_chunks.IsCorrectIndex(chunkPos)) {
      _stubChunk.SetPosition(chunkPos);
      return _stubChunk;
    }

    Chunk chunk = _chunks.Get(chunkPos.X, chunkPos.Z);
    if (chunk == null) {
      _stubChunk.SetPosition(chunkPos);
      return _stubChunk;
    }
    return chunk;
  }

  public bool IsChunkPresent(Vector2i position) {
    // SetChunk can store a StubChunk in a slot, so a non-null entry alone does not prove that real
    // chunk data is present.
    return _chunks.IsCorrectIndex(position) &&
           _chunks.Get(position) != null && !(GetChunk(position) is StubChunk);
  }

  /// <summary>
  /// Gets the chunk instance.
  /// </summary>
  /// <param name="chunkPos">Chunk position.</param>
  public Chunk GetChunkInstance(Vector2i chunkPos) {
    // Positions outside the grid or Limits get the stub, so writes there land in the shared stub
    // chunk.
    if (!IsCorrectChunkPosition(chunkPos)) {
      _stubChunk.SetPosition(chunkPos);
      return _stubChunk;
    }

    Chunk chunk = _chunks.Get(chunkPos.X, chunkPos.Z);
    if (chunk == null) {
      // An empty slot inside the limits gets a new chunk, which is stored, so writes create chunks
      // on demand.
      chunk = new Chunk(chunkPos, false);
      _chunks.Set(chunk, chunkPos);
    }

    return chunk;
  }

  /// <summary>
  /// Removes the block.
  /// </summary>
  /// <returns><c>true</c>, if block was removed, <c>false</c> otherwise.</returns>
  /// <param name="pos">Position.</param>
  public bool RemoveBlock(Vector3i pos) {
    // Undestroyable and empty blocks are refused and report false, with no events and no rebuilds.
    var blockData = GetBlockData(pos);

    if (blockData.IsUndestroyable || blockData.IsEmpty) {
      return false;
    }
    Logger.Log("Removing block in chunklet: " + Chunklet.ToChunkletPosition(pos) + " pos: " + Chunklet.ToLocalPosition(pos));

    // The replacement keeps the old sky light but has zero block light, so the removed block's own
    // light is not carried into the relighting below.
    SetBlock(new BlockData { SkyLight = blockData.SkyLight, BlockLight = 0 }, pos);
    // BlockRemoved receives the old block data, which was captured before the write.
    DoBlockRemoved(pos, blockData);
    Vector3i chunkletPosition = Chunklet.ToChunkletPosition(pos);

    Chunklet newChunklet = Build(chunkletPosition);
    newChunklet.Chunk.WasChanged = true;

    for (int i = 0, count = Vector3i.Directions.Length; i < count; ++i) {
      var direction = Vector3i.Directions[i];
      var neighbour = GetBlockData(pos + direction);

      // Neighbours that resolve to the stub block are skipped entirely, including the rebuild of
      // their chunklet.
      if (neighbour.Id == BlockSet.StubBlockId) {
        continue;
      }

      // Non-empty neighbours have the changed flag written back through SetBlockLite. Every
      // non-stub neighbour's chunklet is queued for rebuilding, even when its block is empty.
      if (!neighbour.IsEmpty) {
        // Mark neighbour as changed (do not recalculate faces, because they aren't changed)
        neighbour.FacesMask |= BlockFlags.ChangedMask;
        SetBlockLite(neighbour, pos + direction);
      }

      Build(Chunklet.ToChunkletPosition(pos + direction));
    }

    var chunk = GetChunk(Chunk.ToChunkPosition(pos));
    var positionInChunk = Chunk.ToLocalPosition(pos);

    if (chunk != null) {
      short heightMap = chunk.HeightMap[positionInChunk.x][positionInChunk.z];
      int newHeight = pos.y - 1;

      // The height map holds one above the top opaque block, so removing that top block lowers the
      // height. With heightMap 20, removing y = 19 scans down from 18 through transparent blocks;
      // if 14 is the first opaque one, the height becomes 15 and light is smoothed and recomputed
      // for y = 15 to 19.
      if (pos.y + 1 == heightMap) { // Recompute light from top, downwards, because the block's height has changed
        while (GetBlockData(pos.x, newHeight, pos.z).IsTransparent) {
          --newHeight;
        }

        if (!GetBlockData(pos.x, newHeight, pos.z).IsTransparent) {
          ++newHeight;
        }

        chunk.HeightMap[positionInChunk.x][positionInChunk.z] = (byte)newHeight;

        for (int y = newHeight; y < heightMap; ++y) {
          LightComputer.Smooth(pos.x, y, pos.z, 14, Chunklet.DirtyStatus.LightDirty);
          var blockPosition = new Vector3i(pos.x, y, pos.z);
          LightComputer.RecomputeLight(blockPosition, blockPosition);
        }
      } else { // Just recompute light from the position of removed block
        // A block below the top only changes the light around its own cell and the lights near it.
        LightComputer.RecomputeLight(pos, pos);
        LightComputer.RecomputeNearestLights(pos);
      }
    }

    // Block light is recomputed again on a background task at below-normal priority, so it may
    // settle after this method has returned.
    ThreadProcessor.AddTask(delegate {
        LightComputer.RecomputeBlockLight(pos);
      }, ThreadProcessor.Priority.BelowNormal, null, ThreadProcessor.TaskType.Default
    );

    return true;
  }

  /// <summary>
  /// point comes from the raycast with the flag set to false, and pointOut from the one with it set
  /// to true. PerformActionOnBlock uses the true variant.
  /// </summary>
  public void GetPositions(UnityEngine.Ray worldRay, out Vector3i? point, out Vector3i? pointOut) {
    point = RayBoxCollision.Raycast(this, false, worldRay);
    pointOut = RayBoxCollision.Raycast(this, true, worldRay);
  }

  /// <summary>
  /// Uses the item at the current position
  /// </summary>
  /// <param name="worldRay">World ray.</param>
  /// <param name="itemStack">playerItem.</param>
  public void UseItem(UnityEngine.Ray worldRay, ItemStack itemStack) {
    itemStack.OnItemUse(this, worldRay);
  }

  /// <summary>
  /// Calls OnNeighborBlockChange on the block in each direction of Vector3i.Directions, passing the
  /// neighbour's own position rather than the changed one.
  /// </summary>
  public void NotifyBlockChange(Vector3i position) {
    for (int i = 0, count = Vector3i.Directions.Length; i < count; ++i) {
      Vector3i neighbour = Vector3i.Directions[i];
      Vector3i positionNeighbour = position + neighbour;
      var block = GetBlock(positionNeighbour);

      if (block != null) {
        block.OnNeighborBlockChange(this, positionNeighbour);
      }
    }
  }

  public bool PerformActionOnBlock(UnityEngine.Ray worldRay) {
    // Only the cell hit by the flag-true raycast is considered, and without a hit the method
    // returns false.
    Vector3i? point = RayBoxCollision.Raycast(this, true, worldRay);

    if (point.HasValue) {
      var blockData = GetBlockData(point.Value);
      var block = blockData.Block;

      if (block != null) {
        // Activation is refused while the player's bounding box overlaps the block's collision
        // box. Only the block ids 71 and 64 are activated; every other block returns false.
        if (!_player.BoundingBox.IntersectWith(block.GetCollisionBoundingBox(blockData, point.Value))) {
          if (block.Id == 71 || block.Id == 64) {
            return block.OnBlockActivated(this, point.Value, blockData.Data);
          }
        }
      }
    }
    return false;
  }


  /// <summary>
  /// Sets the block.
  /// </summary>
  /// <returns>The block.</returns>
  /// <param name="block">Block.</param>
  /// <param name="pos">Position.</param>
  public Chunk SetBlock(BlockData block, Vector3i pos) {
    return SetBlock(block, pos.x, pos.y, pos.z);
  }

  /// <summary>
  /// Sets the block.
  /// </summary>
  /// <returns>The block.</returns>
  /// <param name="block">Block.</param>
  /// <param name="x">The x coordinate in chunk.</param>
  /// <param name="y">The y coordinate in chunk.</param>
  /// <param name="z">The z coordinate in chunk.</param>
  public Chunk SetBlock(BlockData block, int x, int y, int z) {
    // Writes go through GetChunkInstance, so an empty slot inside the limits gets a new chunk.
    // Outside Limits the shared stub chunk receives the write and is the chunk returned.
    var chunkPosition = Chunk.ToChunkPosition(x, z);
    var chunk = GetChunkInstance(chunkPosition);

    var localPosition = Chunk.ToLocalPosition(x, y, z);
    chunk.SetBlock(block, localPosition);

    return chunk;
  }

  /// <summary>
  /// Sets the block and recomputes chunk's surroundings.
  /// </summary>
  /// <param name="blockDataToBuild">The block to build.</param>
  /// <param name="pos">The position to build at.</param>
  /// <param name="invokeEvent">If set to <c>true</c> invokes BlockAdded event.</param>
  public bool SetBlockAndRecompute(BlockData blockDataToBuild, Vector3i pos, bool invokeEvent = true) {
    // Refuses undestroyable targets and any write that changes neither the id nor the data,
    // returning false without side effects.
    var blockData = GetBlockData(pos);

    if (blockData.IsUndestroyable || (blockData.Id == blockDataToBuild.Id && blockDataToBuild.Data == blockData.Data)) {
      return false;
    }

    byte skyLight = 0;
    byte blockLight = 0;

    // Existing sky and block light carry over only when both the old and the new block are
    // transparent. If either side is opaque, the block starts at zero light before relighting.
    if (blockData.IsTransparent && blockDataToBuild.IsTransparent) {
      skyLight = blockData.SkyLight;
      blockLight = blockData.BlockLight;
    }

    var block = blockDataToBuild.Block;

    // Block data without a Block definition is rejected after the checks above but before any
    // write.
    if (block == null) {
      return false;
    }

    // A luminous block takes its block light level from the BlockSet.Luminous table, which
    // overrides any light carried over.
    bool isLuminous = BlockSet.Luminous.ContainsKey(blockDataToBuild.Id);

    if (isLuminous) {
      blockLight = BlockSet.Luminous[blockDataToBuild.Id];
    }

    blockDataToBuild.BlockLight = blockLight;
    blockDataToBuild.SkyLight = skyLight;

    var chunk = SetBlock(blockDataToBuild, pos);

    if (invokeEvent) {
      // The same id with different data counts as an action and raises BlockActioned, while a
      // different id raises BlockAdded. Passing invokeEvent as false suppresses both.
      if (blockData.Id == blockDataToBuild.Id) {
        DoBlockActioned(pos, blockDataToBuild);
      } else {
        DoBlockAdded(pos, blockDataToBuild);
      }
    }

    var chunkletPosition = Chunklet.ToChunkletPosition(pos);
    var chunklet = Build(chunkletPosition);
    if (chunklet != null) {
      chunklet.Chunk.WasChanged = true;
    }

    // Each neighbouring chunklet is rebuilt even when the neighbour block is stub or empty. Only
    // neighbours that are neither empty nor stub are flagged as changed.
    for (int i = 0, count = Vector3i.Directions.Length; i < count; ++i) {
      var direction = Vector3i.Directions[i];
      Build(Chunklet.ToChunkletPosition(pos + direction));

      var neighbour = GetBlockData(pos + direction);

      if (neighbour.Id == BlockSet.StubBlockId || neighbour.IsEmpty) {
        continue;
      }

      // Mark neighbour as changed (do not recalculate faces, because they aren't changed)
      neighbour.FacesMask |= BlockFlags.ChangedMask;
      SetBlockLite(neighbour, pos + direction);
    }

    if (chunk == null) {
      return false;
    }

    Vector3i positionInChunk = Chunk.ToLocalPosition(pos);

    short heightMap = chunk.HeightMap[positionInChunk.x][positionInChunk.z];
    int newHeight = pos.y + 1;

    // Placing an opaque block at or above the current height raises the height to pos.y + 1 and
    // relights that column. With heightMap 10 and a block at y = 12, the height becomes 13 and
    // light is recomputed for y = 9 to 13.
    if (!blockDataToBuild.IsTransparent && heightMap <= newHeight) { // Recompute light from top, downwards, because the block's height has changed
      chunk.HeightMap[positionInChunk.x][positionInChunk.z] = (byte)newHeight;

      for (int y = heightMap - 1; y <= newHeight; ++y) {
        var blockPosition = new Vector3i(pos.x, y, pos.z);
        LightComputer.RecomputeLight(blockPosition, blockPosition);
        LightComputer.RecomputeNearestLights(blockPosition);
      }
    } else {
      // Otherwise the height stays the same, and only the lights near the position are updated.
      LightComputer.RecomputeNearestLights(pos);
    }

    // A luminous block spreads its light one level lower into its surroundings, so level 14 is
    // smoothed out starting at 13. Other blocks recompute the light at their own cell and from the
    // nearby block lights.
    if (isLuminous) {
      LightComputer.SmoothBlockLight(pos, (byte)(blockLight - 1));
    } else {
      LightComputer.RecomputeLight(pos, pos);
      LightComputer.RecomputeNearestBlockLights(pos);
    }

    return true;
  }

  /// <summary>
  /// Sets the block for performance purposes. Will not recalculate chunklet invisibility! Will not add it to dirty chunklets queue!
  /// </summary>
  /// <param name="block">Block.</param>
  /// <param name="pos">Position.</param>
  public void SetBlockLite(BlockData block, Vector3i pos) {
    // Uses GetChunk, so it never creates a chunk; writes to missing positions land in the stub
    // chunk.
    var chunkPosition = Chunk.ToChunkPosition(pos);
    var chunk = GetChunk(chunkPosition);

    Vector3i localPosition = Chunk.ToLocalPosition(pos);
    chunk.SetBlockLite(block, localPosition.x, localPosition.y, localPosition.z);
  }

  public bool SetChunk(Chunk chunk) {
    // Accepts only positions inside both the grid and Limits, and returns false otherwise. A real
    // chunk already in the slot is disposed before it is replaced, while a stub in the slot is
    // simply overwritten.
    if (IsCorrectChunkPosition(chunk.Position)) {
      if (!(GetChunk(chunk.Position) is StubChunk)) {
        GetChunk(chunk.Position).Dispose();
      }
      if (chunk is StubChunk) {
        Logger.Log(Logger.LogComponents.Multiplayer, "map set stub chunk: " + chunk.Position);
      }

      _chunks.Set(chunk, chunk.Position);
      return true;
    }
    return false;
  }

  public void Clear() { _chunks.Clear(); }

  /// <summary>
  /// Returns the resize parameters.
  /// </summary>
  /// <returns>The resize parameters.</returns>
  /// <param name="min">Minimum.</param>
  /// <param name="max">Max.</param>
  public ResizeParameters GetResizeParameters( Vector2i min, Vector2i max ) {
    // Only bounds of the same size are supported, so a resize moves the window without changing
    // its size; any change of size throws NotSupportedException.
    var oldBounds = new Bounds2i {
      Min = MinChunk,
      Max = MaxChunk
    };

    var newBounds = new Bounds2i {
      Min = min,
      Max = max
    };

    if ( oldBounds.Size != newBounds.Size ) {
      throw new NotSupportedException( "Change map size unsupported for now" );
    }

    var resize = new ResizeParameters {
      NewBounds = newBounds
    };

    // Old is filled from oldBounds.Substract(newBounds) and copied out before the shared scratch
    // list is reused for newBounds.Substract(oldBounds), which fills New.
    oldBounds.Substract( newBounds, ref _tempBoundsList );
    for (int i = 0; i < _tempBoundsList.Count; i++) {
      if (GetChunk(_tempBoundsList[i]) is StubChunk) {
        Logger.Log("To remove StubChunk " + _tempBoundsList[i]);
      }

      resize.Old.Add(_tempBoundsList[i]);
    }

    newBounds.Substract( oldBounds, ref _tempBoundsList );

    for ( int i = 0; i < _tempBoundsList.Count; ++i ) {
      resize.New.Add( _tempBoundsList[i] );
    }

    return resize;
  }

  public void Resize( Bounds2i newBounds ) { _chunks.Resize( newBounds ); }

  void DoBlockAdded(Vector3i pos, BlockData block) {
    if (BlockAdded != null) {
      BlockAdded(pos, block);
    }
  }

  void DoBlockRemoved(Vector3i pos, BlockData block) {
    if (BlockRemoved != null) {
      BlockRemoved(pos, block);
    }
  }

  /// <summary>
  /// Public so that code outside Map can raise BlockHarvested. Like the other raisers, it does
  /// nothing when there are no subscribers.
  /// </summary>
  public void DoBlockHarvested(Vector3i pos, List<ItemStack> itemStacks, byte id) {
    if (BlockHarvested != null) {
      BlockHarvested(pos, itemStacks, id);
    }
  }

  void DoBlockActioned(Vector3i pos, BlockData block) {
    if (BlockActioned != null) {
      BlockActioned(pos, block);
    }
  }

  public Chunk[,] Chunks { get { return _chunks.GridArray; } }

  public IEnumerator<Chunk> GetEnumerator() {
    return _chunks.GetEnumerator();
  }

  /// <summary>
  /// Scans x and z from FastFloor of the minimum to FastFloor of the maximum plus one, and y from
  /// one layer below the box's bottom. Each block adds its collision boxes for entityAABB to the
  /// shared buffer, and no entity is passed to the blocks.
  /// </summary>
  public List<AABB> GetAllCollidingBoundingBoxes(AABB entityAABB) {
    _collidingBoundingBoxes.Clear();
    var minX = entityAABB.MinX.FastFloor();
    var maxX = (entityAABB.MaxX + 1.0f).FastFloor();
    var minY = entityAABB.MinY.FastFloor();
    var maxY = (entityAABB.MaxY + 1.0f).FastFloor();
    var minZ = entityAABB.MinZ.FastFloor();
    var maxZ = (entityAABB.MaxZ + 1.0f).FastFloor();

    for (int x = minX; x <= maxX; x++)
      for (int z = minZ; z <= maxZ; z++)
        for (int y = minY - 1; y <= maxY; y++) {
          var block = GetBlock(x, y, z);
          if (block != null) {
            block.AddCollisionBoxesToList(this, x, y, z, entityAABB, _collidingBoundingBoxes, null);
          }
        }

    return _collidingBoundingBoxes;
  }

  /// <summary>
  /// Same scan as GetAllCollidingBoundingBoxes, but it passes entity to each block. It fills and
  /// returns the same shared buffer, so the two results cannot be held at the same time.
  /// </summary>
  public List<AABB> GetCollidingBoundingBoxes(Entity entity, AABB entityAABB) {
    _collidingBoundingBoxes.Clear();
    var minX = entityAABB.MinX.FastFloor();
    var maxX = (entityAABB.MaxX + 1.0f).FastFloor();
    var minY = entityAABB.MinY.FastFloor();
    var maxY = (entityAABB.MaxY + 1.0f).FastFloor();
    var minZ = entityAABB.MinZ.FastFloor();
    var maxZ = (entityAABB.MaxZ + 1.0f).FastFloor();

    for (int x = minX; x <= maxX; x++)
      for (int z = minZ; z <= maxZ; z++)
        for (int y = minY - 1; y <= maxY; y++) {
          var block = GetBlock(x, y, z);
          if (block != null) {
            block.AddCollisionBoxesToList(this, x, y, z, entityAABB, _collidingBoundingBoxes, entity);
          }
        }

    return _collidingBoundingBoxes;
  }


  /// <summary>
  /// Pads the box by MaxEntityRadius on x and z, converts both corners to chunk positions and asks
  /// each present chunk to append entities other than entity. Each call returns a fresh list.
  /// </summary>
  public List<Entity> GetEntitiesWithinAABBExcludingEntity(Entity entity, AABB entityAABB) {
    var entities = new List<Entity>();
    var minX = (entityAABB.MinX - Map.MaxEntityRadius).FastFloor();
    var maxX = (entityAABB.MaxX + Map.MaxEntityRadius).FastFloor();
    var minZ = (entityAABB.MinZ - Map.MaxEntityRadius).FastFloor();
    var maxZ = (entityAABB.MaxZ + Map.MaxEntityRadius).FastFloor();

    Vector2i pos1 = Chunk.ToChunkPosition(minX, minZ);
    Vector2i pos2 = Chunk.ToChunkPosition(maxX, maxZ);

    var chunkPosition = new Vector2i();
    for (int x = pos1.X; x <= pos2.X; ++x) {
      for (int z = pos1.Z; z <= pos2.Z; ++z) {
        chunkPosition.Set(x, z);
        if (IsChunkPresent(chunkPosition)) {
          GetChunk(chunkPosition).GetEntitiesWithinAABBForEntity(entity, entityAABB, entities);
        }
      }
    }

    return entities;
  }

  /// <summary>
  /// Same chunk walk as GetEntitiesWithinAABBExcludingEntity, but it filters by classType and
  /// excludes no entity.
  /// </summary>
  public List<Entity> GetEntitiesWithinAABB(Type classType, AABB entityAABB) {
    var entities = new List<Entity>();
    var minX = (entityAABB.MinX - Map.MaxEntityRadius).FastFloor();
    var maxX = (entityAABB.MaxX + Map.MaxEntityRadius).FastFloor();
    var minZ = (entityAABB.MinZ - Map.MaxEntityRadius).FastFloor();
    var maxZ = (entityAABB.MaxZ + Map.MaxEntityRadius).FastFloor();

    Vector2i pos1 = Chunk.ToChunkPosition(minX, minZ);
    Vector2i pos2 = Chunk.ToChunkPosition(maxX, maxZ);

    var chunkPosition = new Vector2i();
    for (int x = pos1.X; x <= pos2.X; ++x) {
      for (int z = pos1.Z; z <= pos2.Z; ++z) {
        chunkPosition.Set(x, z);
        if (IsChunkPresent(chunkPosition)) {
          GetChunk(chunkPosition).GetEntitiesOfTypeWithinAABB(classType, entityAABB, entities);
        }
      }
    }

    return entities;
  }

  /// <summary>
  /// True only when the block has a collision box whose average edge length is at least 1. A
  /// missing block or a missing box gives false.
  /// </summary>
  public bool CheckAverageLength(int x, int y, int z) {
    var blockData = GetBlockData(x, y, z);

    if (blockData.Block == null) {
      return false;
    }

    AABB collisionBB = blockData.Block.GetCollisionBoundingBox(blockData, x, y, z);

    return collisionBB != null && collisionBB.GetAverageEdgeLength() >= 1.0f;
  }

  /// <summary>
  /// Determine if the given AABB is inside of any liquid material
  /// </summary>
  /// <param name="entityAABB">Entity AABB.</param>
  /// <returns><c>true</c>, if any liquid was found, <c>false</c> otherwise.</returns>
  internal bool IsAnyLiquid(AABB entityAABB) {
    // Cell ranges come from Vector3i.RoundToInt, and a negative minimum is pushed one cell lower
    // on that axis, which widens the scan. The first liquid block found ends the scan with true.
    var minX = Vector3i.RoundToInt(entityAABB.MinX);
    var maxX = Vector3i.RoundToInt(entityAABB.MaxX);
    var minY = Vector3i.RoundToInt(entityAABB.MinY);
    var maxY = Vector3i.RoundToInt(entityAABB.MaxY);
    var minZ = Vector3i.RoundToInt(entityAABB.MinZ);
    var maxZ = Vector3i.RoundToInt(entityAABB.MaxZ);

    if (entityAABB.MinX < 0) {
      --minX;
    }
    if (entityAABB.MinY < 0) {
      --minY;
    }
    if (entityAABB.MinZ < 0) {
      --minZ;
    }

    for (int x = minX; x <= maxX; ++x)
      for (int y = minY; y <= maxY; ++y)
        for (int z = minZ; z <= maxZ; ++z) {
          Block block = GetBlock(x, y, z);
          if (block != null && block.Material.Liquid) {
            return true;
          }
        }

    return false;
  }

  /// <summary>
  /// Is the block at the given coordinates of the given material
  /// </summary>
  /// <param name="entityAABB">Entity AAABB position.</param>
  /// <param name="blockMaterial">block Material.</param>
  /// <returns>is entityAABB contains blockMaterial</returns>
  public bool IsMaterialInAABB(AABB entityAABB, BlockMaterial blockMaterial) {
    // Uses the same rounded ranges as IsAnyLiquid but without the extra cell for negative
    // minimums, and stops at the first block whose Material equals blockMaterial.
    var minX = Vector3i.RoundToInt(entityAABB.MinX);
    var maxX = Vector3i.RoundToInt(entityAABB.MaxX);
    var minY = Vector3i.RoundToInt(entityAABB.MinY);
    var maxY = Vector3i.RoundToInt(entityAABB.MaxY);
    var minZ = Vector3i.RoundToInt(entityAABB.MinZ);
    var maxZ = Vector3i.RoundToInt(entityAABB.MaxZ);

    for (int x = minX; x <= maxX; ++x)
      for (int y = minY; y <= maxY; ++y)
        for (int z = minZ; z <= maxZ; ++z) {
          Block block = GetBlock(x, y, z);

          if (block != null && block.Material == blockMaterial) {
            return true;
          }
        }

    return false;
  }

  /// <summary>
  /// handles the acceleration of an object whilst in a certain material, pushing it in the offset direction specified in the
  /// Material class. Args: aabb, material, entity
  /// </summary>
  public bool HandleMaterialAcceleration(AABB aabb, BlockMaterial blockMaterial, Entity entity) {
    // Cells whose chunk is not present are skipped, so unloaded areas contribute no push.
    var minX = Vector3i.RoundToInt(aabb.MinX);
    var maxX = Vector3i.RoundToInt(aabb.MaxX);
    var minY = Vector3i.RoundToInt(aabb.MinY);
    var maxY = Vector3i.RoundToInt(aabb.MaxY);
    var minZ = Vector3i.RoundToInt(aabb.MinZ);
    var maxZ = Vector3i.RoundToInt(aabb.MaxZ);

    // Becomes true whenever a matching block is found, even if the summed push cancels out to zero
    // and Motion is left unchanged.
    bool isVelocitySet = false;
    Vector3 velocityToAdd = new Vector3();

    for (int x = minX; x <= maxX; ++x)
      for (int y = minY; y <= maxY; ++y)
        for (int z = minZ; z <= maxZ; ++z) {
          if (!IsChunkPresent(Chunk.ToChunkPosition(x, z))) {
            continue;
          }

          Block block = GetBlock(x, y, z);

          if (block != null && block.Material == blockMaterial) {
            isVelocitySet = true;
            block.VelocityToAddToEntity(this, x, y, z, entity, ref velocityToAdd);
          }
        }

    // The contributions are summed, normalised and scaled, so a sum of (2, 0, 0) becomes (1, 0, 0)
    // and adds (0.014, 0, 0) to Motion. The strength does not grow with the number of blocks.
    if (velocityToAdd.magnitude > 0.0f) {
      velocityToAdd = velocityToAdd.normalized;

      float up = 0.014f;
      entity.Motion += velocityToAdd * up;
    }

    return isVelocitySet;
  }

  public PathEntity GetEntityPathToXYZ(Entity entity, int x, int y, int z, float searchRange,
      bool canPassOpenWoodenDoors, bool canPassClosedWoodenDoors,
      bool avoidsWater, bool canSwim) {
    // A new PathFinder is built for each request with the given passability options, so no search
    // state is kept between calls.
    var pathfinder = new PathFinder(this, canPassOpenWoodenDoors,
      canPassClosedWoodenDoors, avoidsWater, canSwim);
    return pathfinder.CreateEntityPathTo(entity, x, y, z, searchRange);
  }

  public PathEntity GetPathEntityToEntity(Entity fromEntity, Entity toEntity, float searchRange,
      bool canPassOpenWoodenDoors, bool canPassClosedWoodenDoors, bool avoidsWater, bool canSwim) {
    var pathfinder = new PathFinder(this, canPassOpenWoodenDoors,
      canPassClosedWoodenDoors, avoidsWater, canSwim);
    return pathfinder.CreateEntityPathTo(fromEntity, toEntity, searchRange);
  }

  /// <summary>
  /// Keeps the entity of classType in aabb with the smallest squared distance, skipping entity
  /// itself. Because the comparison is &lt;=, a later entity wins ties, and null is returned when
  /// no entity qualifies.
  /// </summary>
  public Entity FindNearestEntityWithinAABB(Type classType, AABB aabb, Entity entity) {
    var entities = GetEntitiesWithinAABB(classType, aabb);
    Entity result = null;
    var num = float.MaxValue;

    for (int i = 0, count = entities.Count; i < count; ++i) {
      var entityInAABB = entities[i];

      if (entityInAABB != entity) {
        var distance = entity.GetDistanceSqrToEntity(entityInAABB);

        if (distance <= num) {
          result = entityInAABB;
          num = distance;
        }
      }
    }

    return result;
  }

  public bool CanBlockSeeTheSky(int x, int y, int z) {
    // Delegates to the chunk that holds x and z, using local coordinates; a position with no chunk
    // asks the stub chunk.
    return GetChunk(Chunk.ToChunkPosition(x, z)).CanBlockSeeTheSky(Chunk.ToLocalPosition(x, y, z));
  }

  public bool CanBlockSeeTheSky(Vector3i position) {
    return CanBlockSeeTheSky(position.x, position.y, position.z);
  }

  public List<Entity> SelectEntitiesWithinAABB(Type type, AABB aabb) {
    // The >> 4 is an arithmetic shift and rounds toward negative infinity, so -1 maps to -1 and 31
    // maps to 1. The box is padded by MaxEntityRadius before the shift, and each call returns a
    // fresh list.
    int minX = (aabb.MinX - Map.MaxEntityRadius).FastFloor() >> 4;
    int maxX = (aabb.MaxX + Map.MaxEntityRadius).FastFloor() >> 4;
    int minZ = (aabb.MinZ - Map.MaxEntityRadius).FastFloor() >> 4;
    int maxZ = (aabb.MaxZ + Map.MaxEntityRadius).FastFloor() >> 4;
    List<Entity> selectedEntities = new List<Entity>();

    for (int x = minX; x <= maxX; ++x) {
      for (int z = minZ; z <= maxZ; ++z) {
        Vector2i chunkPosition = new Vector2i(x, z);
        if (IsChunkPresent(chunkPosition)) {
          GetChunk(chunkPosition).GetEntitiesOfTypeWithinAAAB(type, aabb, selectedEntities);
        }
      }
    }

    return selectedEntities;
  }

  public Player GetClosestVulnerablePlayerToEntity(Entity entity, float distance) {
    return GetClosestVulnerablePlayer(entity.Position.x, entity.Position.y, entity.Position.z, distance);
  }

  public Player GetClosestVulnerablePlayer(float x, float y, float z, float distance) {
    // Only the single player found in Awake is considered. A sneaking player is detected at 80% of
    // the range, compared on squared values, so distance 10 while sneaking needs a squared
    // distance of at most 64.
    if (_player.IsEntityAlive) {
      var distSqr = _player.GetDistanceSqr(x, y, z);

      if (_player.IsSneaking) {
        distance *= 0.8f;
      }

      if (distSqr <= distance * distance) {
        return _player;
      }
    }
    return null;
  }

  /// <summary>
  /// Result of GetResizeParameters: Old and New list chunk positions, and NewBounds is the target
  /// window. The constructor starts both lists empty.
  /// </summary>
  public class ResizeParameters {
    public List<Vector2i> New;
    public List<Vector2i> Old;

    public Bounds2i NewBounds;

    public ResizeParameters() {
      New = new List<Vector2i>();
      Old = new List<Vector2i>();
      NewBounds = new Bounds2i();
    }
  }
}
