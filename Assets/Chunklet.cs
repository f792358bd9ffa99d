/*
 * Tracks one 16x16x16 cube of a region: its solid and empty block counts, a pending rebuild
 * request, visibility flags and position arithmetic. Non-stub instances subscribe to ScriptHost's
 * per-frame update, where OnUnityUpdate turns the pending request into a background
 * ChunkletBuilder task. The builder's callback, OnChunkletBuilded, moves to the main thread to
 * create or reactivate the ChunkletGO and hand it the mesh. Dispose must be called to unsubscribe,
 * and after it the dirty setters, Disable and the update throw. ChunkletStub is a movable
 * placeholder that reports solid and returns one fixed block for every query.
 */
using System;
using Assets.Scripts.Tools;
using UnityEngine;
using Random = System.Random;

public abstract class Chunklet {
    public const byte SIZE_X_BITS = 4;
    public const byte SIZE_Y_BITS = 4;
    public const byte SIZE_Z_BITS = 4;

    public const byte SIZE_X = 1 << SIZE_X_BITS;
    public const byte SIZE_Y = 1 << SIZE_Y_BITS;
    public const byte SIZE_Z = 1 << SIZE_Z_BITS;

    public const int BLOCKS_COUNT = SIZE_X*SIZE_Y*SIZE_Z;
    /// <summary>
    /// 15 on each axis, the last local index inside a chunklet.
    /// </summary>
    private static readonly Vector3i MaxPositionVector = new Vector3i((1 << 4) - 1, (1 << 4) - 1, (1 << 4) - 1);
    public static Map Map;
    public Vector3i Position { get; protected set; }

    public int SolidBlocksCount { get; set; }

    public int EmptyBlocksCount { get; set; }

    /// <summary>
    /// True only when all 4096 blocks are counted empty; the counts are kept up to date by whoever
    /// edits the blocks, not here.
    /// </summary>
    public bool IsEmpty { get { return EmptyBlocksCount == BLOCKS_COUNT; } }


    /// <summary>
    /// A missing game object and one whose built mesh reports empty both count as an empty mesh.
    /// </summary>
    public bool IsMeshEmpty { get { return object.ReferenceEquals(ChunkletGo, null) || ChunkletGo.IsEmpty; } }

    /// <summary>
    /// Пустой меш которого может не быть из-за геометрии
    /// </summary>
    public bool IsHidden { get; private set; }

    public bool IsDisabled { get; private set; }

    public bool NearPlayer { get; set; }

    protected ChunkletGO ChunkletGo;
    private bool _isDisposed;
    /// <summary>
    /// Holds a single pending request; the update clears it once it has been handled.
    /// </summary>
    private DirtyStatus Dirty { get; set; }

    public Chunk Chunk { get; private set; }

    protected Chunklet(Vector3i position, Chunk chunk)
    {
        SolidBlocksCount = 0;
        EmptyBlocksCount = BLOCKS_COUNT;
        Position = position;
        Chunk = chunk;
        Dirty = DirtyStatus.None;

        // A stub never subscribes, so it never schedules a mesh build.
        if (!(this is ChunkletStub))
            lock (ScriptHost.Instance) //самые первые чанки инициализаться в другом потоке
                ScriptHost.Instance.OnUpdate += OnUnityUpdate;
    }

    private void OnUnityUpdate()
    {
        if (_isDisposed)
            throw new InvalidOperationException("ChunkletGO " + Position + " was disposed");
        // While a build is in flight, Dirty is left untouched here, so the request is scheduled on
        // the first frame after IsBuilding clears.
        if (IsBuilding || Dirty == DirtyStatus.None) return;

        switch (Dirty)
        {
            // A priority request is queued with RunAlways; a plain request uses the default
            // priority.
            case DirtyStatus.PriorityDirty:
                IsBuilding = true;
                ThreadProcessor.AddTask(() => ChunkletBuilder.Build(this, OnChunkletBuilded),
                    ThreadProcessor.Priority.RunAlways);
                break;
            case DirtyStatus.Dirty:
                IsBuilding = true;
                ThreadProcessor.AddTask(() => ChunkletBuilder.Build(this, OnChunkletBuilded));
                break;
            // A light-only rebuild passes true to the builder and happens only for an existing,
            // active game object; otherwise the request is simply dropped when Dirty is reset
            // below.
            case DirtyStatus.LightDirty:
                if(!object.ReferenceEquals(ChunkletGo, null) && ChunkletGo.IsActive)
                {
                    IsBuilding = true;
                    ThreadProcessor.AddTask(() => ChunkletBuilder.Build(this, OnChunkletBuilded, true));
                }
                break;
        }
        Dirty = DirtyStatus.None;
    }
    private void OnChunkletBuilded(MeshData meshData)
    {
        if (meshData == null)
            throw new ArgumentNullException("meshData");

        // Runs on the main thread. If the chunklet was disposed or has left the player's area, the
        // mesh data goes back to its pool and nothing is shown.
        Action act = () =>
        {
            if (_isDisposed || !NearPlayer)
            {
                IsBuilding = false;
                MeshData.Dispose(meshData);
                return;
            }


            // The game object is created on the first build result and switched back on if it is
            // inactive.
            if (ChunkletGo == null)
                ChunkletGo = ChunkletGO.Create(Position, Map, this);

            if (!ChunkletGo.gameObject.activeSelf)
                ChunkletGo.gameObject.SetActive(true);

            ChunkletGo.SetMesh(meshData);

            MeshData.Dispose(meshData);

            // Marks a chunklet that has blocks but whose mesh came out empty; IsVisible excludes
            // it until SetDirty or SetPriorityDirty clears the flag.
            IsHidden = !IsEmpty && IsMeshEmpty;

            IsBuilding = false;
        };

        // BuildSync called from the main thread gets its result applied at once; results from
        // worker threads are queued for the main thread.
        if (ThreadProcessor.IsMainThread) act();
        else ThreadProcessor.AddTask(act, ThreadProcessor.Priority.MainThread);
    }

    public bool IsBuilding { get; private set; }

    public enum DirtyStatus
    {
        None,
        PriorityDirty,
        Dirty,
        LightDirty
    }

    public virtual bool IsSolid {
        get { return SolidBlocksCount == BLOCKS_COUNT; }
    }

    /// <summary>
    /// Neighbours below y 0 are skipped, and a neighbour for which Map returns null counts as
    /// solid; a single non-solid neighbour makes the result false.
    /// </summary>
    public virtual bool IsSurroundedBySolids {
        get
        {
            for (int i = 0, indexMax = Vector3i.Directions.Length; i < indexMax; i++)
            {
                var curside = Position + Vector3i.Directions[i];
                if (curside.y < 0)
                    continue;
                if (Map.GetChunkletData(curside) != null && !Map.GetChunkletData(curside).IsSolid)
                    return false;
            }
            return true;
        }
    }

    public bool IsVisible {
        // A chunklet with blocks is visible unless all its neighbours are solid or its mesh turned
        // out empty.
        get { return !IsEmpty && !IsSurroundedBySolids && !IsHidden; }
    }

    [Obsolete("Slower than Chunk.GetBlock()")]
    public virtual BlockData GetBlock(Vector3i pos)
    {
        return GetBlock(pos.x, pos.y, pos.z);
    }

    [Obsolete("Slower than Chunk.GetBlock()")]
    public virtual BlockData GetBlock(int x, int y, int z)
    {
        // x and z are passed through unchanged while y is lifted by the chunklet's height: local y
        // 5 in chunklet y 3 becomes 3*16+5 = 53.
        return Chunk.GetBlock(x, (Position.y << Chunklet.SIZE_Y_BITS) + y, z);
    }

    public Bounds3i Bounds {
        get { return ToChunkletBounds(Position); }
    }

    public void SetDirty()
    {
        if (_isDisposed)
            throw new InvalidOperationException("ChunkletGO " + Position + " was disposed");
        // Ignored away from the player, and it never downgrades a pending priority request, though
        // it does replace a light-only one.
        if (!NearPlayer || Dirty == DirtyStatus.PriorityDirty) return;

        Dirty = DirtyStatus.Dirty;
        IsHidden = false;
    }

    public void SetPriorityDirty()
    {
        if (_isDisposed)
            throw new InvalidOperationException("ChunkletGO " + Position + " was disposed");
        if(!NearPlayer) return;
        Dirty = DirtyStatus.PriorityDirty;
        IsHidden = false;
    }

    public void SetLightDirty()
    {
        if (_isDisposed)
            throw new InvalidOperationException("ChunkletGO " + Position + " was disposed");
        // A light rebuild is requested only for an active game object, with nothing else pending,
        // near the player.
        if (!object.ReferenceEquals(ChunkletGo, null) && ChunkletGo.IsActive && Dirty == DirtyStatus.None && NearPlayer)
            Dirty = DirtyStatus.LightDirty;
    }


    /// <summary>
    /// Runs the builder on the calling thread; its result still goes through OnChunkletBuilded.
    /// </summary>
    public void BuildSync(CardinalDirections side = CardinalDirections.None)
    {
        if (_isDisposed)
            throw new InvalidOperationException("ChunkletGO " + Position + " was disposed");
        if (side == CardinalDirections.None)
        {
            IsBuilding = true;
            ChunkletBuilder.Build(this, OnChunkletBuilded);
        }
    }


    /// <summary>
    /// Calling this twice does nothing the second time; the update handler is removed before the
    /// flag is set.
    /// </summary>
    public void Dispose()
    {
        if (_isDisposed) return;
        lock (ScriptHost.Instance) ScriptHost.Instance.OnUpdate -= OnUnityUpdate;
        _isDisposed = true;
        if (!object.ReferenceEquals(ChunkletGo, null))
        {
            ChunkletGo.Destroy();
            ChunkletGo = null;
        }
    }

    /// <summary>
    /// Only sets flags; a build happens later, when something marks the chunklet dirty.
    /// </summary>
    public void Enable()
    {
        NearPlayer = true;
        IsDisabled = false;
    }

    public void Disable()
    {
        if (_isDisposed)
            throw new InvalidOperationException("ChunkletGO " + Position + " was disposed");
        IsDisabled = true;
        // Clearing IsBuilding lets the next update schedule a new build even if an earlier one has
        // not finished.
        IsBuilding = false;
        IsHidden = false;
        if(!object.ReferenceEquals(ChunkletGo, null))
        ChunkletGo.Disable();
    }

    /// <summary>
    /// With NearPlayer false, later dirty requests are ignored and results from builds still in
    /// flight are discarded.
    /// </summary>
    public void Hide()
    {
        NearPlayer = false;
        Disable();
    }

    /// <summary>
    /// Entities are stored per chunk, so each one's position is converted to map coordinates and
    /// then to chunklet coordinates to keep only those inside this chunklet.
    /// </summary>
    public void EnableEntities(bool enable)
    {
        for (int index = 0; index < Chunk.Entities.Count; index++)
        {
            var ent = Chunk.Entities[index];
            Vector3i pos = Vector3i.Unity2MapPosition(((IThreadSafeEntity)ent).Position);
            if (ToChunkletPosition(pos) != Position)
                continue;

            if (enable) ent.Enable();
            else ent.Disable();
        }
    }

    #region Position calculation

    public static bool IsCorrectLocalPosition(Vector3i local)
    {
        return IsCorrectLocalPosition(local.x, local.y, local.z);
    }

    /// <summary>
    /// x = 16 gives 16 &amp; 15 = 0, which is not 16, so it is rejected; x = -1 gives 15, which is
    /// not -1, so it is rejected too.
    /// </summary>
    public static bool IsCorrectLocalPosition(int x, int y, int z)
    {
        //Эквивалент:(x >= 0 && x <= 15 && y >= 0 && y <= 15 && z >= 0 && z <= 15) только быстрее :)
        return (x & ((1 << SIZE_X_BITS) - 1)) == x &&
               (y & ((1 << SIZE_Y_BITS) - 1)) == y &&
               (z & ((1 << SIZE_Z_BITS) - 1)) == z;
    }

    public static Vector3i ToChunkletPosition(Vector3i point)
    {
        return ToChunkletPosition(point.x, point.y, point.z);
    }

    /// <summary>
    /// The arithmetic shift rounds down for negatives: world x -1 &gt;&gt; 4 = -1, which puts it in
    /// chunklet -1, not 0.
    /// </summary>
    public static Vector3i ToChunkletPosition(int pointX, int pointY, int pointZ)
    {
        int chunkletX = pointX >> SIZE_X_BITS;
        int chunkletY = pointY >> SIZE_Y_BITS;
        int chunkletZ = pointZ >> SIZE_Z_BITS;
        return new Vector3i(chunkletX, chunkletY, chunkletZ);
    }

    public static Vector3i ToLocalPosition(Vector3i point)
    {
        return ToLocalPosition(point.x, point.y, point.z);
    }

    /// <summary>
    /// The mask always yields 0..15, even for negatives: -1 &amp; 15 = 15, which matches the
    /// chunklet chosen by ToChunkletPosition.
    /// </summary>
    public static Vector3i ToLocalPosition(int pointX, int pointY, int pointZ)
    {
        int localX = pointX & ((1 << SIZE_X_BITS) - 1);
        int localY = pointY & ((1 << SIZE_Y_BITS) - 1);
        int localZ = pointZ & ((1 << SIZE_Z_BITS) - 1);
        return new Vector3i(localX, localY, localZ);
    }

    /// <summary>
    /// Chunklet (2,3,-1) with local (5,0,15) gives (37,48,-1), since -1 &lt;&lt; 4 = -16 and -16 +
    /// 15 = -1.
    /// </summary>
    public static Vector3i ToWorldPosition(Vector3i chunkletPosition, Vector3i localPosition)
    {
        chunkletPosition.x = (chunkletPosition.x << SIZE_X_BITS) + localPosition.x;
        chunkletPosition.y = (chunkletPosition.y << SIZE_Y_BITS) + localPosition.y;
        chunkletPosition.z = (chunkletPosition.z << SIZE_Z_BITS) + localPosition.z;
        return chunkletPosition;
    }

    /// <summary>
    /// Chunklet (1,0,0) spans world blocks (16,0,0) through (31,15,15).
    /// </summary>
    public static Bounds3i ToChunkletBounds(Vector3i chunkletPosition)
    {
        return new Bounds3i(ToWorldPosition(chunkletPosition, Vector3i.Zero),
            ToWorldPosition(chunkletPosition, MaxPositionVector));
    }

    #endregion
}

public class ChunkletReal : Chunklet
{
    public ChunkletReal(Vector3i position, Chunk chunk) : base(position, chunk)
    {
    }
}

/// <summary>
/// It reports itself as solid and surrounded, so IsVisible is false for a stub unless its counts
/// say it is empty.
/// </summary>
public class ChunkletStub : Chunklet
{
    public ChunkletStub(Chunk chunk) : base(Vector3i.Zero, chunk)
    {
    }

    /// <summary>
    /// Указывает что чанклет GetBlock(x,y,z) вернёт.
    /// Указано именно тут, т.к. в этом классе должно логически отношению к вызывающему классу быть все возможные варианты точек запроса
    /// </summary>
    public static readonly BlockData StubBlockData = new BlockData(BlockSet.StubBlock, 0);

    /// <summary>
    /// Lets one stub be moved to a new position instead of allocating another.
    /// </summary>
    public void SetPosition(Vector3i position)
    {
        Position = position;
    }

    public override bool IsSolid
    {
        get { return true; }
    }

    public override bool IsSurroundedBySolids
    {
        get { return true; }
    }

    public override BlockData GetBlock(Vector3i pos)
    {
        return StubBlockData;
    }

    public override BlockData GetBlock(int x, int y, int z)
    {
        return StubBlockData;
    }
}
