/*
 * Stores one 16×256×16 column of the world: a flat block array, a per-column height map, biomes,
 * and lists of entities, tile entities, interactable items and particle blocks. A chunk is built
 * either as a stub, which holds no blocks and answers every read with a fixed stub block, or from
 * loaded content. In the second case it adopts the content's arrays and scans them to fill each
 * chunklet's empty and solid counts and to collect particle blocks. The chunklets split the column
 * into sixteen 16-block layers, and SetBlock keeps their counts in step. Static helpers convert
 * between world, chunk and local coordinates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Assets.Scripts.Map;
using Random = System.Random;

[DebuggerDisplay("[Chunk({Position.X}, {Position.Z}), Entities={Entities.Count}]")]
public class Chunk
{
	/// <summary>
	/// Bit widths of the chunk size: 4, 8 and 4 bits give 16×256×16, or 65,536 blocks; SIZE_YZ_BITS
	/// is the shift that selects the x row in the block array.
	/// </summary>
	public const byte SIZE_X_BITS = 4;
	public const byte SIZE_Y_BITS = 8;
	public const byte SIZE_Z_BITS = 4;
	public const byte SIZE_YZ_BITS = SIZE_Y_BITS + SIZE_Z_BITS;
	public const byte SIZE_X = 1 << SIZE_X_BITS;
	public const short SIZE_Y = 1 << SIZE_Y_BITS;
	public const byte SIZE_Z = 1 << SIZE_Z_BITS;
	public const int BLOCKS_COUNT = SIZE_X*SIZE_Z*SIZE_Y;
	private const float HalfBlockSize = 0.5f;





	public bool WasChanged { get; set; }
	public bool IsSpawnChunk { get; set; }
	/// <summary>
	/// Indexed [x][z]; CanBlockSeeTheSky compares against it, and the loading scan starts from it.
	/// </summary>
	public short[][] HeightMap { get; private set; }
	public byte[][] Biomes { get; private set; }
	/// <summary>
	/// Sixteen vertical layers of 16 blocks each; a block at height y belongs to layer y &gt;&gt;
	/// 4.
	/// </summary>
	public Chunklet[] Chunklets { get; private set; }
	public Vector2i Position { get; protected set; }
	public int Seed { get; private set; }
	public Random Randomizer { get; private set; }

	public List<Entity> Entities { get { return _entities; }}
	public List<TileEntity> TileEntities { get { return _tileEntities; } }
	public List<InteractableItem> InteractableItems { get { return _interactableItems; } }
	public List<InteractableItem> NeedParticlesBlockList { get { return _needParticlesBlockList; } }
	

	public bool LightCalculated { get; set; }

	public bool RoughLightCalculated { get; set; }

	public bool IsDisposed { get { return Chunklets == null; } }

	/// <summary>
	/// Shared by every chunk; it must be set before the first chunk is built, since construction
	/// reads its seed and InitChunk throws when it is null.
	/// </summary>
	public static Map Map;
	
	



	public static event Action<InteractableItem, Chunk> NotifyAddNeedParticlesBlock;
	public static event Action<InteractableItem, Chunk> NotifyRemoveNeedParticlesBlock;
	public static event Action<Block, Vector3i, Chunk> NotifyAddInteractableItem;
	public static event Action<InteractableItem, Chunk> NotifyRemoveInteractableItem;
	public static event Action<TileEntity, Chunk> NotifyRemoveTileEntity;
	public static event Action<TileEntity, Chunk, Vector3i> NotifyAddTileEntity;
	
	
	/// <summary>
	/// Flat array indexed as z + (y &lt;&lt; 4) + (x &lt;&lt; 12); for example, (x 1, y 2, z 3) is
	/// 3 + 32 + 4096 = 4131. Null in a stub chunk.
	/// </summary>
	private readonly BlockData[] _blocks;

    private readonly List<Entity> _entities = new List<Entity>();

    private readonly List<TileEntity> _tileEntities = new List<TileEntity>();
    private readonly List<InteractableItem> _interactableItems = new List<InteractableItem>();
    private readonly List<InteractableItem> _needParticlesBlockList = new List<InteractableItem>();
    /// <summary>
    /// Particle blocks found while scanning loaded content; InitializeParticlesBlocks announces
    /// them and then clears the list.
    /// </summary>
    private readonly List<InteractableItem> _loadedParticlesBlockList = new List<InteractableItem>();

    private readonly bool _isStub;
    private Assets.Scripts.Map.Map.ChunkContent _content;


    public Chunk(Vector2i pos, bool isStub = false)
    {
        InitChunk(pos, GenerateChunkSeed(Map.Seed, pos));

        _isStub = isStub;
        // A stub starts with both light flags set; a real chunk starts with both cleared.
        LightCalculated = RoughLightCalculated = isStub;

        if (!isStub)
        {
            _blocks = new BlockData[BLOCKS_COUNT];
        }
        else
        {
            // A stub gets an all-zero height map, no biomes, and a ChunkletStub in every slot.
            HeightMap = new short[SIZE_X][];
            for (int i = 0; i < SIZE_X; i++)
            {
                HeightMap[i] = new short[SIZE_Z];
            }
        }

        for (int i = 0; i < SIZE_X; i++)
        {
            Chunklets[i] = isStub
                ? (Chunklet) new ChunkletStub(this)
                : new ChunkletReal(new Vector3i(pos.X, i, pos.Z), this);
        }
    }

    public Chunk(Vector2i pos, Assets.Scripts.Map.Map.ChunkContent content)
        : this(pos, content, GenerateChunkSeed(Map.Seed, pos))
    {
    }

    public Chunk(Vector2i pos, Assets.Scripts.Map.Map.ChunkContent content, int seed)
    {
        if (content == null) throw new ArgumentNullException("content");
        if (content.Blocks == null) throw new ArgumentNullException("blocks");
        if (content.HeightMap == null) throw new ArgumentNullException("heights");
        if (content.Biomes == null) throw new ArgumentNullException("biomes");

        InitChunk(pos, seed);

        // The content's arrays are used as they are, not copied, so later block writes go into the
        // content's own arrays.
        _content = content;
        _blocks = content.Blocks;
        HeightMap = content.HeightMap;
        Biomes = content.Biomes;
        TTL = content.TTL;



        _loadedParticlesBlockList.Clear();
        for (int i = 0; i < SIZE_X; i++)
        {
            ChunkletReal chunk = new ChunkletReal(new Vector3i(pos.X, i, pos.Z), this);
            int empty = 0, filled = 0;
            // First height of this layer; for example, layer 2 covers y 32 to 47.
            int regionY = i << SIZE_X_BITS;

            for (int x = 0; x < SIZE_X; x++)
            {
                for (int z = 0; z < SIZE_Z; z++)
                {
	                int maxHeight;
	                // A height of 256 would address a cell past the top of this column, so it is
	                // lowered to 255 before the block is read.
	                if(HeightMap[x][z]==Chunk.SIZE_Y)maxHeight = Chunk.SIZE_Y - 1;
	                else
	                {
		                maxHeight = HeightMap[x][ z];
	                }
	                int i2 = HeightMap[x][z];
                    BlockData block = _blocks[z + (maxHeight << SIZE_X_BITS) + (x << SIZE_YZ_BITS)];
                    while (i2 < SIZE_Y && (!block.IsEmpty && block.IsTransparent))
                    {
                        i2++;
                    }

                    // Cells from start up to the layer top are counted empty without being read,
                    // and only cells below start are scanned. With regionY 32, start 40 adds 8
                    // empty cells and scans y 32 to 39; an i2 of 10 gives start 32, adds all 16
                    // and scans none.
                    int start = Mathf.Clamp(i2, regionY, regionY + SIZE_X);
                    empty += regionY + SIZE_X - start;

                    for (int y = regionY; y < start; y++)
                    {
                        block = _blocks[z + (y << SIZE_X_BITS) + (x << SIZE_YZ_BITS)];
                        byte blockId = block.Id;
                        // A transparent block with id 0 counts as empty and an opaque block as
                        // solid; a transparent non-zero block counts as neither but is still
                        // checked for particles.
                        if (block.IsTransparent)
                        {
                            if (blockId == 0)
                            {
                                empty++;
                                continue;
                            }
                        }else
                        {
                            filled++;
                        }



                        // Particle blocks are collected only outside multiplayer mode.
                        if (!Globals.IsMultiplayerMode)
                        {
                            Block blocks = BlockSet.Instance[blockId];
                            if (blockId != 0 && blocks != null && blocks.NeedGenerateParticles)
                                _loadedParticlesBlockList.Add(new InteractableItem(blocks,
                                    ToWorldPosition(Position, x, y, z)));
                        }
                    }
                }
            }

            chunk.EmptyBlocksCount = empty;
            chunk.SolidBlocksCount = filled;

            Chunklets[i] = chunk;
        }
    }

    private void InitChunk(Vector2i pos, int seed)
    {
        if (ReferenceEquals(Map, null)) throw new ArgumentNullException("map");

        Chunklets = new Chunklet[SIZE_X];

        Position = pos;
        Seed = seed;
        // Seeded from the chunk seed, so the same map seed and position repeat the same random
        // sequence.
        Randomizer = new Random(seed);
    }

    public long TTL
    {
        get; private set;
    }

    public void InitializeParticlesBlocks()
    {
        if (_loadedParticlesBlockList.Count == 0)
            return;

        // Runs later as a Normal-priority task; clearing the list afterwards means each loaded
        // block is announced once.
        ThreadProcessor.AddTask(() =>
        {
            for (int i = 0; i < _loadedParticlesBlockList.Count; i++)
            {
                OnAddNeedParticlesBlock(_loadedParticlesBlockList[i]);
            }

            _loadedParticlesBlockList.Clear();
        }, ThreadProcessor.Priority.Normal);
    }

    public void OnAddNeedParticlesBlock(InteractableItem interactableItem)
    {
        if (NotifyAddNeedParticlesBlock != null)
            NotifyAddNeedParticlesBlock(interactableItem, this);
    }

    public void OnRemoveNeedParticlesBlock(InteractableItem interactableItem)
    {
        if (NotifyRemoveNeedParticlesBlock != null)
            NotifyRemoveNeedParticlesBlock(interactableItem, this);
    }

    private void OnAddInteractableItem(Block block, Vector3i position)
    {
	    if(NotifyAddInteractableItem!=null)
            NotifyAddInteractableItem(block, position, this);
    }

    private void OnRemoveInteractableItem(InteractableItem interactableItem)
    {
	    if(NotifyRemoveInteractableItem!=null)
            NotifyRemoveInteractableItem(interactableItem, this);
    }

    private void OnRemoveTileEntity(TileEntity tileEntity)
    {
	    if(NotifyRemoveTileEntity!=null)
            NotifyRemoveTileEntity(tileEntity, this);
    }

    public void OnAddTileEntity(TileEntity tileEntity, Vector3i position)
    {
	    if(NotifyAddTileEntity!=null)
            NotifyAddTileEntity(tileEntity, this, position);
    }

    public void AddEntity(Entity entity)
    {
        if (_isStub) return;
        if (entity == null) throw new ArgumentNullException("entity");
        _entities.Add(entity);
    }

    public void RemoveEntity(Entity entity)
    {
        if (_isStub) return;
        if (ReferenceEquals(entity, null)) throw new ArgumentNullException("entity");
        _entities.Remove(entity);
        // WasChanged is set only when no Mob remains after the removal; if any Mob is still
        // present the method returns early.
        foreach (Entity e in Entities)
        {
            if (e is Mob) return;
        }
        WasChanged = true;
    }

    public void AddInteractableItem(InteractableItem interactableItem)
    {
        if (_isStub) return;
        // An item already at the same position is replaced, so the list keeps one item per
        // position; only the first match is removed.
        for (int i = 0; i < _interactableItems.Count; i++)
        {
            InteractableItem item = _interactableItems[i];
            if (item.Position == interactableItem.Position)
            {
                RemoveInteractableItem(item);
                break;
            }
        }
        _interactableItems.Add(interactableItem);
    }

    public void RemoveInteractableItem(InteractableItem interactableItem)
    {
        if (_isStub) return;
        _interactableItems.Remove(interactableItem);
    }

    public void AddNeedParticlesBlock(InteractableItem interactableItem)
    {
        if (_isStub) return;
        // Same replacement by position as AddInteractableItem, searching from the end of the list.
        for (int i = _needParticlesBlockList.Count - 1; i >= 0; i--)
        {
            InteractableItem item = _needParticlesBlockList[i];
            if (item.Position == interactableItem.Position)
            {
                RemoveNeedParticlesBlock(item);
                break;
            }
        }
        _needParticlesBlockList.Add(interactableItem);
    }

    public void RemoveNeedParticlesBlock(InteractableItem interactableItem)
    {
        if (_isStub) return;
        _needParticlesBlockList.Remove(interactableItem);
    }

    public void SetBlock(BlockData block, Vector3i pos)
    {
        SetBlock(block, pos.x, pos.y, pos.z);
    }

    public void SetBlock(BlockData block, int x, int y, int z)
    {
        if (_isStub) return;
        // y >> 4 picks the chunklet, and heights outside 0 to 255 give an index outside 0 to 15,
        // so the write is skipped. The caller must pass local x and z (0 to 15).
        int i = y >> SIZE_X_BITS;
        if (i < 0 || i >= SIZE_X) return;
        Chunklet chunklet = Chunklets[i];

        int c = z + (y << SIZE_X_BITS) + (x << SIZE_YZ_BITS);
        BlockData prev = _blocks[c];

        // Counts move only when the block's state changes. Transparent to opaque raises the solid
        // count and the reverse lowers it. Empty to filled lowers the empty count and the reverse
        // raises it.
        if (prev.IsTransparent && !block.IsTransparent)
        {
            chunklet.SolidBlocksCount++;
        }
        else if (!prev.IsTransparent && block.IsTransparent)
        {
            chunklet.SolidBlocksCount--;
        }

        if (prev.IsEmpty && !block.IsEmpty)
        {
            chunklet.EmptyBlocksCount--;
        }
        else if (!prev.IsEmpty && block.IsEmpty)
        {
            chunklet.EmptyBlocksCount++;
        }

        _blocks[c] = block;
        WasChanged = true;
    }

    public void SetBlockLite(BlockData blockData, int x, int y, int z)
    {
        if (_isStub) return;
        // Writes the cell without range checks, without updating chunklet counts and without
        // setting WasChanged.
        _blocks[z + (y << SIZE_X_BITS) + (x << SIZE_YZ_BITS)] = blockData;
    }

    public void SetBlockLite(BlockData blockData, Vector3i position)
    {
        SetBlockLite(blockData, position.x, position.y, position.z);
    }

    public BlockData GetBlock(Vector3i pos)
    {
        return GetBlock(pos.x, pos.y, pos.z);
    }

    public BlockData GetBlock(int x, int y, int z)
    {
        // The uint cast turns a negative y into a huge value, so one comparison rejects both y < 0
        // and y >= 256. Out-of-range heights and stub chunks read the stub block.
        return (uint) y < SIZE_Y && !_isStub
            ? _blocks[z + (y << SIZE_X_BITS) + (x << SIZE_YZ_BITS)]
            : ChunkletStub.StubBlockData;
    }

    public static bool IsCorrectLocalPosition(Vector3i local)
    {
        return IsCorrectLocalPosition(local.x, local.y, local.z);
    }

    public static bool IsCorrectLocalPosition(int x, int y, int z)
    {
        // A mask leaves the value unchanged only when it is in range: 16 & 15 is 0 and -1 & 15 is
        // 15, so both fail.
        return (x & 15) == x && (y & 255) == y && (z & 15) == z;
    }

    public static Vector2i ToChunkPosition(Vector3i worldPos)
    {
        return ToChunkPosition(worldPos.x, worldPos.z);
    }

    public static Vector2i ToChunkPosition(Vector2i worldPos)
    {
        return ToChunkPosition(worldPos.X, worldPos.Z);
    }

    public static Vector2i ToChunkPosition(int x, int z)
    {
        // The arithmetic shift rounds down: x -1 gives chunk -1 and x 17 gives chunk 1.
        int chunkX = x >> SIZE_X_BITS;
        int chunkZ = z >> SIZE_Z_BITS;

        return new Vector2i(chunkX, chunkZ);
    }

    public static Vector3i ToLocalPosition(Vector3i worldPos)
    {
        return ToLocalPosition(worldPos.x, worldPos.y, worldPos.z);
    }

    public static Vector3 ToLocalPosition(Vector3 worldPos)
    {
        return ToLocalPosition(worldPos.x, worldPos.y, worldPos.z);
    }

    public static Vector3 ToLocalPosition(Vector3 worldPos, Vector2i chunkPos)
    {
        // Subtracts the chunk origin and caps the result at 15.499 so a point on the far edge
        // stays inside the last block; there is no lower cap.
        float x = Mathf.Min(worldPos.x - (chunkPos.X * 16), 15.499f);
        float z = Mathf.Min(worldPos.z - (chunkPos.Z * 16), 15.499f);
        return new Vector3(x, worldPos.y, z);
    }

    public static Vector3i ToLocalPosition(int x, int y, int z)
    {
        // The mask maps -1 to 15, the last cell of chunk -1 as ToChunkPosition computes it.
        int localX = x & (SIZE_X - 1);
        int localZ = z & (SIZE_Z - 1);

        return new Vector3i(localX, y, localZ);
    }

    public static Vector3 ToLocalPosition(float x, float y, float z)
    {
        int floorX = Mathf.FloorToInt(x);
        int floorZ = Mathf.FloorToInt(z);
        int localX = floorX & (SIZE_X - 1);
        int localZ = floorZ & (SIZE_Z - 1);
        // The fractional part is added back to the masked integer: x 17.25 gives 1 + 0.25 = 1.25.
        float x1 = localX + (x - floorX);
        float z1 = localZ + (z - floorZ);

        return new Vector3(x1, y, z1);
    }

    public static Vector3i ToWorldPosition(Vector2i chunkPosition, Vector3i localPosition)
    {
        return ToWorldPosition(chunkPosition, localPosition.x, localPosition.y, localPosition.z);
    }

    public static Vector3i ToWorldPosition(Vector2i chunkPosition, int localX, int localY, int localZ)
    {
        // Chunk (-2, 3) with local (5, 64, 7) gives world (-32 + 5, 64, 48 + 7) = (-27, 64, 55).
        int worldX = (chunkPosition.X << SIZE_X_BITS) + localX;
        int worldZ = (chunkPosition.Z << SIZE_Z_BITS) + localZ;

        return new Vector3i(worldX, localY, worldZ);
    }

    public static Vector3 ToWorldPosition(protocol.pPlayerPosition playerPosition)
    {
        protocol.pChunkPosition c = playerPosition.chunk_position;
        // Combines the chunk coordinates from the protobuf message with the player's in-chunk
        // offsets; y is used as it is.
        float x = (c.x << SIZE_X_BITS) + playerPosition.x;
        float z = (c.z << SIZE_Z_BITS) + playerPosition.z;
        return new Vector3(x, playerPosition.y, z);
    }

    public void Dispose()
    {
        // Repeated calls and stub chunks do nothing.
        if (IsDisposed || _isStub) return;
        foreach (Chunklet chunklet in Chunklets)
        {
            chunklet.Dispose();
        }
        Chunklets = null;
        // Hands back the content arrays that the loading constructor adopted.
        Assets.Scripts.Map.Map.ChunkContent.Dispose(_content);
        _content = null;
    }

    public TileEntity GetChunkBlockTileEntity(Vector3i position)
    {
        // Tile entities store local coordinates, so the world position is reduced before the
        // linear search; returns null when nothing matches.
        Vector3i chunkBlockPosition = ToLocalPosition(position);

        for (int i = 0; i < _tileEntities.Count; i++)
        {
            TileEntity tileEntity = _tileEntities[i];
            if (tileEntity.X == chunkBlockPosition.x && tileEntity.Y == chunkBlockPosition.y &&
                tileEntity.Z == chunkBlockPosition.z)
            {
                return tileEntity;
            }
        }

        return null;
    }

    public T GetChunkBlockTileEntity<T>(Vector3i position) where T : TileEntity
    {
        // Also returns null when the tile entity at that cell is of another type.
        return GetChunkBlockTileEntity(position) as T;
    }

    public void AddTileEntity(TileEntity tileEntity, Vector3i position)
    {
        if (_isStub) return;

        if (tileEntity == null) throw new ArgumentNullException("tileEntity");
        tileEntity.Chunk = this;
        Vector3i chunkBlockPosition = ToLocalPosition(position);

        SetChunkBlockTileEntity(chunkBlockPosition.x, chunkBlockPosition.y, chunkBlockPosition.z, tileEntity);
    }

    public void RemoveTileEntity(TileEntity tileEntity)
    {
        if (_isStub) return;
        if (ReferenceEquals(tileEntity, null)) throw new ArgumentNullException("tileEntity");
        _tileEntities.Remove(tileEntity);
    }

    public void SetChunkBlockTileEntity(int x, int y, int z, TileEntity tileEntity)
    {
        // The coordinates are written first. The entity joins the list only if the block there has
        // a Block and HasTileEntity, replacing any entity already at that cell.
        tileEntity.X = x;
        tileEntity.Y = y;
        tileEntity.Z = z;

        BlockData blockData = GetBlock(x, y, z);

        if (blockData.Block != null)
        {
            if (blockData.HasTileEntity)
            {
                for (int i = 0; i < _tileEntities.Count; i++)
                {
                    TileEntity te = _tileEntities[i];
                    if (te.X == x && te.Y == y && te.Z == z)
                    {
                        RemoveTileEntity(te);
                        break;
                    }
                }
                _tileEntities.Add(tileEntity);
            }
        }
    }

    public static int GenerateChunkSeed(int mapSeed, Vector2i pos)
    {
        // Adding 512 makes coordinates from -512 upward non-negative before the shift; chunk (0,
        // 0) gives mapSeed | 1073741824 | 1048576.
        return mapSeed | ((512 + pos.X) << 21) | ((512 + pos.Z) << 11);
    }



    public void GenerateParticles(Vector3i playerPos)
    {
        for (int i = 0; i < NeedParticlesBlockList.Count; i++)
        {
            // A squared distance under 256 means the block is within 16 blocks of the player.
            if (playerPos.DistanceSquared(NeedParticlesBlockList[i].Position) < 256)
                NeedParticlesBlockList[i].Block.GenerateParticle(Map, NeedParticlesBlockList[i].Position);
        }
    }

    public void UpdateTick()
    {
        for (int i = 0; i < InteractableItems.Count; i++)
        {
            InteractableItems[i].OnTick();
        }
    }


    public void GetEntitiesWithinAABBForEntity(Entity entity, AABB entityAABB, List<Entity> boundingBoxesList)
    {
        for (int k = 0; k < Entities.Count; ++k)
        {
            Entity candidate = Entities[k];
            // Skips the querying entity itself and disabled entities; results are appended, so the
            // list is not cleared here.
            if (candidate != entity && candidate.Enabled && candidate.BoundingBox.IntersectWith(entityAABB))
            {
                boundingBoxesList.Add(candidate);
            }
        }
    }

    public void GetEntitiesOfTypeWithinAABB(Type classType, AABB entityAABB, List<Entity> boundingBoxesList)
    {
        for (int i = 0; i < Entities.Count; ++i)
        {
            Entity candidate = Entities[i];
            // IsInstanceOfType also matches subclasses of classType.
            if (classType.IsInstanceOfType(candidate) && candidate.Enabled && candidate.BoundingBox.IntersectWith(entityAABB))
            {
                boundingBoxesList.Add(candidate);
            }
        }
    }

    public bool CanBlockSeeTheSky(Vector3i position)
    {
        // Expects a local position; a block at or above the column's height-map value sees the
        // sky.
        return position.y >= HeightMap[position.x][position.z];
    }


    public void GetEntitiesOfTypeWithinAAAB(Type type, AABB aabb, List<Entity> list)
    {
        // Every entity in the list is tested, and the type must match exactly.
        for (int index = 0; index < Entities.Count; ++index)
        {
            Entity entity = Entities[index];

            if (type == entity.GetType() && entity.Enabled && entity.BoundingBox.IntersectWith(aabb))
            {
                list.Add(entity);
            }
        }
    }
}
