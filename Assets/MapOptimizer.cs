/*
 * Streams terrain chunks around the player in a multiplayer voxel map, and decides which chunklets
 * to build, disable or hide. Init subscribes to the chunk provider, sizes the map and requests the
 * start area. InitialChunkLoaded counts arrivals and reports progress up to 95. It then swaps its
 * handler for ChunkProviderChunkIsReady and starts InitialProcessing, which builds the nearby
 * chunklets synchronously and reports the last 5. Afterwards Update runs when the player enters
 * another chunklet: it either queues a Rebuild that releases far chunks and requests new ones, or
 * re-flags chunklets near the player. The static PendingChunks list is shared by the request,
 * arrival, release and disconnect paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using JetBrains.Annotations;
using UnityEngine;
using Assets.Scripts.Tools;
using Debug = UnityEngine.Debug;

public class MapOptimizer : MonoBehaviour
{
    /// <summary>
    /// Chunk coordinates that RequestChunks has asked for and that have not arrived yet. Entries
    /// are removed on arrival, on the client's RemovePendingChunk event and when Rebuild releases a
    /// chunk, and the list is cleared on connection loss and destroy.
    /// </summary>
    public static readonly List<Vector2i> PendingChunks = new List<Vector2i>();

    /// <summary>
    /// Start position in map coordinates, used when Init gets no start position.
    /// </summary>
    private readonly Vector3i _defaultPlayerPosition = new Vector3i(58, 80, 68);
    /// <summary>
    /// Start-area chunks still awaited; only chunks inside _mapLimits are tracked, so requested
    /// chunks outside the limits never hold back completion.
    /// </summary>
    private readonly HashSet<Vector2i> _initialChunksPending = new HashSet<Vector2i>();

    private static readonly Tools.Timer RebuildTimer = new Tools.Timer();

    private Plane[] _cameraPlanes;
    /// <summary>
    /// True when the limits are finite; GetLoadBounds then returns the whole limits instead of a
    /// square around the player.
    /// </summary>
    private bool _isLoadAllMap;
    /// <summary>
    /// Always one more than _lookDistance, leaving a one-wide ring of loaded but hidden chunklets
    /// or chunks outside the look range.
    /// </summary>
    private int _loadDistance;
    private int _lookDistance;
    private Map _map;
    private Bounds2i _mapLimits;
    private Player _player;
    /// <summary>
    /// Kept so InitialChunkLoaded can recompute the same start position once the last start chunk
    /// arrives.
    /// </summary>
    private Vector3? _playerStartPos;
    private PlayerTransform _prevTransform;
    /// <summary>
    /// Progress denominator: the count of every requested start chunk, including those outside the
    /// limits.
    /// </summary>
    private int _startChunkLoadedCount;

    /// <summary>
    /// Scratch list of chunklet positions, reused by InitialProcessing and HideChunklets.
    /// </summary>
    private List<Vector3i> _chunkletBoundsList = new List<Vector3i>();

    public MultiplayerChunkProvider ChunkProvider { get; private set; }

    /// <summary>
    /// Set while RequestChunks is waiting for the high-priority queue to drain; Rebuild skips its
    /// own request meanwhile, so the deferred coroutine issues it.
    /// </summary>
    protected bool IsChunkSubscriptionSuspended { get; set; }

	/// <summary>
	/// World-space box built from the map limits in Init, drawn as a gizmo.
	/// </summary>
	private Bounds PlayerLimit { get; set; }

    public event Action InitialBuildCompleted;
    public event Action<int> InitialBuildProgressChanged;

    /// <summary>
    /// Must run once before chunks flow: it subscribes first, then sets up the map with the start
    /// load bounds, then requests the start chunks.
    /// </summary>
    public void Init(MultiplayerChunkProvider chunkProvider, int seed, Vector3? playerStartPos, Bounds2i mapLimits)
    {
        IsChunkSubscriptionSuspended = false;
        ChunkProvider = chunkProvider;
        ChunkProvider.Subscribe();

        _isLoadAllMap = mapLimits != Bounds2i.Infinite;
        _loadDistance = OptionsStorage.ChunkletLookRadius + 1;
        _lookDistance = OptionsStorage.ChunkletLookRadius;

		// Chunk X is negated and min and max swap on that axis. Example: limits X 0..3 and Z 0..3
		// give min (-63.4, 0, -0.4) and max (0.4, 254, 63.4).
		PlayerLimit = new Bounds
		{
			min = new Vector3(-(mapLimits.Max.X + 1) * 16 + 0.6f,
				0.0f,
				mapLimits.Min.Z * 16 - 0.4f),
			max = new Vector3(-mapLimits.Min.X * 16 + 0.4f,
				254f,
				(mapLimits.Max.Z + 1) * 16 - 0.6f)
		};

        _mapLimits = mapLimits;
        // With finite limits the map is sized to the whole limits, otherwise to a square around
        // the start chunk.
        _map.Init(GetLoadBounds(playerStartPos.HasValue
                ? Vector3i.Unity2MapPosition(playerStartPos.Value)
                : _defaultPlayerPosition),
            mapLimits, seed);
        InitialBuild(playerStartPos);
    }

    private void InitialBuild(Vector3? playerStartPos)
    {
        _playerStartPos = playerStartPos;
        var startPosition = playerStartPos.HasValue
            ? Vector3i.Unity2MapPosition(playerStartPos.Value)
            : _defaultPlayerPosition;

        var startChunks = new List<Vector2i>();
        var bounds = GetLoadBounds(startPosition);
        // Every chunk in the load bounds is requested, but only those within the limits are
        // counted as pending.
        bounds.GetVectorsIntoList(ref startChunks);
        for (var index = 0; index < startChunks.Count; index++)
            if (_mapLimits.Contains(startChunks[index]))
                _initialChunksPending.Add(startChunks[index]);

        // The handler is attached before the request so that no delivery is missed.
        ChunkProvider.ChunkIsReady += InitialChunkLoaded;
        ChunkProvider.GetChunksRequest(startChunks);
        _startChunkLoadedCount = startChunks.Count;
    }

    /// <summary>
    /// Handles each start chunk. Stub chunks count toward completion but are not stored in the map.
    /// </summary>
    private void InitialChunkLoaded(Chunk chunk)
    {
        _initialChunksPending.Remove(chunk.Position);
        if (!(chunk is StubChunk))
            _map.SetChunk(chunk);

        // Progress is computed on the main thread and scaled to 0..95. Example: 20 requested and 5
        // still pending give CeilToInt(75) = 75, then 95*75/100 = 71 by integer division.
        ThreadProcessor.AddTask(
            () =>
            {
                var progress =
                    Mathf.CeilToInt((_startChunkLoadedCount - _initialChunksPending.Count) * 100f / _startChunkLoadedCount);
                OnInitialBuildProgressChanged(95*progress/100);
            }, ThreadProcessor.Priority.MainThread);

        // Nothing more happens until every tracked start chunk has arrived.
        if (_initialChunksPending.Count != 0)
            return;

        var startPosition = _playerStartPos.HasValue
            ? Vector3i.Unity2MapPosition(_playerStartPos.Value)
            : _defaultPlayerPosition;

        // Later deliveries go to ChunkProviderChunkIsReady. StartCoroutine is queued as a
        // main-thread task, like the progress report above.
        ChunkProvider.ChunkIsReady -= InitialChunkLoaded;
        ChunkProvider.ChunkIsReady += ChunkProviderChunkIsReady;
        ThreadProcessor.AddTask(() => StartCoroutine(InitialProcessing(startPosition)), ThreadProcessor.Priority.MainThread);
    }

    /// <summary>
    /// Handles each chunk after the initial build. It updates PendingChunks, stores the chunk, then
    /// rebuilds that chunk and its neighbours whose surrounding chunks are all present.
    /// </summary>
    private void ChunkProviderChunkIsReady(Chunk chunk)
    {
        PendingChunks.Remove(chunk.Position);

        // This fires whenever the list is empty after removal, even if the arriving chunk was
        // never pending.
        if (PendingChunks.Count == 0)
            ThreadProcessor.AddTask(() => MultiplayerClient.Instance.DoTeleportFinished(), ThreadProcessor.Priority.MainThread);

        // A chunk the map refuses is disposed before the exception propagates to the provider's
        // caller.
        if (!_map.SetChunk(chunk))
        {
            chunk.Dispose();
            throw new Exception("!_map.SetChunk(chunk) " + chunk.Position);
        }

        var cameraPos = Chunklet.ToChunkletPosition(_player.Position3i);
        var lookBounds = new ChunkletsBounds3i(cameraPos, _lookDistance);

        var chunks = GetNeighborChunks(chunk.Position);
        foreach (var pos in chunks)
            BuildChunklets(pos, lookBounds);
    }

    /// <summary>
    /// Chunklets inside lookBounds are flagged near the player and rescheduled only when visible,
    /// with an empty mesh and not already building. Chunklets outside are flagged not near and
    /// disabled.
    /// </summary>
    private static void BuildChunklets(Chunk chnk, ChunkletsBounds3i lookBounds)
    {
        for (var index = 0; index < chnk.Chunklets.Length; index++)
        {
            var chunklet = chnk.Chunklets[index];

            if (lookBounds.Contains(chunklet.Position))
            {
                chunklet.NearPlayer = true;

                if (!chunklet.IsVisible || !chunklet.IsMeshEmpty || chunklet.IsBuilding)
                    continue;
                chunklet.SetPriorityDirty();
            }
            else
            {
                chunklet.NearPlayer = false;
                chunklet.Disable();
            }
        }
    }

    /// <summary>
    /// Coroutine that places the player if needed, builds every non-stub chunklet in look range
    /// synchronously, fires completion, and two seconds later logs chunklet statistics.
    /// </summary>
    private IEnumerator InitialProcessing(Vector3i startPosition)
    {
        // A zero position is taken to mean the player has not been placed yet.
        if (_player.Position3i == Vector3i.Zero)
            _player.SetPosition(startPosition);

        var startChunkletPos = Chunklet.ToChunkletPosition(_player.Position3i);
        var lookBounds = new ChunkletsBounds3i(startChunkletPos, _lookDistance);

        // Position is refreshed but the earlier rotation kept, so Update does not treat the start
        // position as movement.
        _prevTransform = new PlayerTransform
        {
            Position = _player.Position3i,
            Rotation = _prevTransform.Rotation
        };

        lookBounds.GetVectorsIntoList(ref _chunkletBoundsList);

        var chunkletsCount = _chunkletBoundsList.Count;
        var processedPercent = 0;
        for (var index = 0; index < _chunkletBoundsList.Count; index++)
        {
            var chunk = _chunkletBoundsList[index];
            var chunklet = _map.GetChunkletData(chunk);
            // Stubs are skipped before the percent check, so a stub at a threshold index skips
            // that report and yield.
            if (chunklet is ChunkletStub) continue;
            chunklet.Enable();
            chunklet.BuildSync(CardinalDirections.None);

            // Percent is taken from the index before this chunklet, so it stays below 100.
            // Example: with 100 chunklets, indices 25, 50 and 75 report 96, 97 and 98 and yield a
            // frame.
            var percent = Mathf.CeilToInt(index*100f/chunkletsCount);
            if (percent != processedPercent && percent % 25 == 0)
            {
                processedPercent = percent;
                OnInitialBuildProgressChanged(95 + 5*percent/100);
                yield return null;
            }
        }

        OnInitialBuildProgressChanged(100);
        yield return null;
        OnInitialBuildCompleted();

        yield return new WaitForSeconds(2f);

        var solids = 0;
        var empties = 0;
        var surrBySolids = 0;
        var total = 0;
        lookBounds.GetVectorsIntoList(ref _chunkletBoundsList);
        for (var index = 0; index < _chunkletBoundsList.Count; index++)
        {
            var chunklets = _chunkletBoundsList[index];

            total++;

            if (_map.GetChunkletData(chunklets).IsSolid)
                solids++;

            if (_map.GetChunkletData(chunklets).IsEmpty)
                empties++;

            if (_map.GetChunkletData(chunklets).IsSurroundedBySolids)
                surrBySolids++;
        }

        // Pending-chunk removals from the client are handled only from here on.
        MultiplayerClient.Instance.RemovePendingChunk += RemovePendingChunk;

        Logger.Log("Total: ", total.ToString(), ", empty: ", empties.ToString(), ", solids: ", solids.ToString(),
            ", surr: ", surrBySolids.ToString());
    }

    /// <summary>
    /// Spawns 100 enemies at random X/Z in -20..19 and a random skin, registers each id not already
    /// present, announces each, then starts MoveEnemy.
    /// </summary>
    private void CreateFakeEnemy()
    {
        for (var i = 0; i < 100; i++)
        {
            var position = new MultiplayerPosition
            {
                Position = new Vector3(UnityEngine.Random.Range(-20, 20), 53, UnityEngine.Random.Range(-20, 20)),
                PlayerId = i,
                Rotation = Vector3.zero
            };

            var info = new PlayerInfo
            {
                Id = i,
                Name = "enemy" + i,
                SkinId = UnityEngine.Random.Range(0, 10),
                MpPosition = position
            };

            if (!MultiplayerClient.Instance.EnemiesInfo.ContainsKey(info.Id))
                MultiplayerClient.Instance.EnemiesInfo.Add(info.Id, info);

            MultiplayerClient.Instance.DoEnemyJoinedRoom(info);
        }

        StartCoroutine(MoveEnemy());
    }

    /// <summary>
    /// Every 0.1 seconds moves each enemy by 0.05 on X and Z. The loop never ends by itself and
    /// stops only with the coroutine.
    /// </summary>
    private IEnumerator MoveEnemy()
    {
        while (true)
        {
            foreach (var enemy in MultiplayerGame.Instance.Enemies)
            {
                enemy.Value.MoveTo(enemy.Value.Position + new Vector3(0.05f, 0, 0.05f), default(Vector3));
            }

            yield return new WaitForSeconds(0.1f);
        }
    }

    private void RemovePendingChunk(Vector2i coords)
    {
        PendingChunks.Remove(coords);
    }

    #region Map

    /// <summary>
    /// Returns the chunk at pos and each non-stub neighbour, but only those whose other neighbours
    /// are all present. pos itself is ignored in the check, since it has just been stored.
    /// </summary>
    private List<Chunk> GetNeighborChunks(Vector2i pos)
    {
        var list = new List<Chunk>();

        if (Check4ChunksAround(pos, pos))
            list.Add(_map.GetChunk(pos));

        for (var i = 0; i < Vector2i.Directions.Length; i++)
        {
            var neighbor = pos + Vector2i.Directions[i];
            var chunk = _map.GetChunk(neighbor);

            if (chunk is StubChunk || chunk == null)
                continue;

            if (Check4ChunksAround(pos, neighbor))
                list.Add(chunk);
        }

        return list;
    }

    /// <summary>
    /// False when any neighbour except ignoreCoords lies outside the map's valid positions (stops
    /// at once) or is absent (keeps looping but stays false).
    /// </summary>
    private bool Check4ChunksAround(Vector2i ignoreCoords, Vector2i checkCoords)
    {
        var ret = true;
        for (var i = 0; i < Vector2i.Directions.Length; i++)
        {
            var neighbor = checkCoords + Vector2i.Directions[i];

            if (neighbor == ignoreCoords)
                continue;

            if (!_map.IsCorrectChunkPosition(neighbor))
            {
                ret = false;
                break;
            }

            if (_map.IsChunkPresent(neighbor))
                continue;

            ret = false;
        }

        return ret;
    }

    /// <summary>
    /// Hides every chunklet in the ring between the load and look bounds around the player's
    /// chunklet.
    /// </summary>
    private void HideChunklets()
    {
        var cameraPos = Chunklet.ToChunkletPosition(_player.Position3i);
        var lookBounds = new ChunkletsBounds3i(cameraPos, _lookDistance);
        var loadBounds = new ChunkletsBounds3i(cameraPos, _loadDistance);

        loadBounds.Substract(lookBounds, ref _chunkletBoundsList);

        for (var index = 0; index < _chunkletBoundsList.Count; index++)
        {
            var chunkletPos = _chunkletBoundsList[index];
            _map.GetChunkletData(chunkletPos).Hide();
        }
    }

    /// <summary>
    /// Chunk-level version of HideChunklets, hiding all chunklets of each chunk in the ring.
    /// GetChunk must return a chunk for every ring coordinate, because the result is used without a
    /// null check.
    /// </summary>
    public void HideChunkletsAfterTeleport()
    {
        var loadBounds = new Bounds2i(_player.Chunk.Position, _loadDistance);
        var lookBounds = new Bounds2i(_player.Chunk.Position, _lookDistance);

        var substracted = new List<Vector2i>();
        loadBounds.Substract(lookBounds, ref substracted);

        for (var index = 0; index < substracted.Count; index++)
        {
            var coords = substracted[index];

            var chunk = _map.GetChunk(coords);
            for (var i = 0; i < chunk.Chunklets.Length; i++)
                chunk.Chunklets[i].Hide();
        }
    }

    /// <summary>
    /// Polls every 0.2 seconds until at most 30 high-priority tasks are queued. RequestChunks then
    /// checks again and may suspend again.
    /// </summary>
    private IEnumerator ChunkSubscriptionSuspend(Bounds2i loadBounds)
    {
        while (ThreadProcessor.Instance.QueuedTasksCountByPriority(ThreadProcessor.Priority.High) > 30)
            yield return new WaitForSeconds(0.2f);

        RequestChunks(loadBounds);
    }

    /// <summary>
    /// Defers when more than 30 high-priority tasks are queued. Otherwise it requests, in one
    /// batch, every coordinate in the bounds that is not in the map, not pending and inside the
    /// limits, and marks each one pending.
    /// </summary>
    private void RequestChunks(Bounds2i loadBounds)
    {
        if (ThreadProcessor.Instance.QueuedTasksCountByPriority(ThreadProcessor.Priority.High) > 30)
        {
            IsChunkSubscriptionSuspended = true;
            ThreadProcessor.AddTask(() => StartCoroutine(ChunkSubscriptionSuspend(loadBounds)), ThreadProcessor.Priority.MainThread);
        }
        else
        {
            IsChunkSubscriptionSuspended = false;
            var requestList = new List<Vector2i>();

            var loadBoursArray = new List<Vector2i>();
            loadBounds.GetVectorsIntoList(ref loadBoursArray);

            for (var index = 0; index < loadBoursArray.Count; index++)
            {
                var coords = loadBoursArray[index];
                // Checking PendingChunks keeps an in-flight chunk from being requested twice by
                // overlapping rebuilds.
                if (!_map.IsChunkPresent(coords) && !PendingChunks.Contains(coords) && _mapLimits.Contains(coords))
                {
                    PendingChunks.Add(coords);
                    requestList.Add(coords);
                }
            }

            if (requestList.Count > 0)
                ChunkProvider.GetChunksRequest(requestList);
        }
    }

    #endregion

    /// <summary>
    /// Throws if the player's chunklet is outside lookBounds. It sweeps slabs of chunklets square
    /// to the view ray's dominant axis forward from the player, then slabs behind it, collecting
    /// chunk positions.
    /// </summary>
    private HashSet<Vector2i> GetVisibleChunks(PlayerTransform playerTransform, ChunkletsBounds3i lookBounds)
    {
        if (!lookBounds.Contains(Chunklet.ToChunkletPosition(playerTransform.Position)))
            throw new ArgumentOutOfRangeException("playerTransform");

        var visibleChunks = new HashSet<Vector2i>();
        var oppositeList = new List<Vector3i>();
        var ray = new Rayi(Chunklet.ToChunkletPosition(playerTransform.Position),
            playerTransform.Rotation*Vector3.forward);

        // The dominant axis is the largest absolute direction component. Ties go to X first, then
        // Z, then Y.
        var maxC = Mathf.Max(new[] {Mathf.Abs(ray.Direction.x), Mathf.Abs(ray.Direction.y), Mathf.Abs(ray.Direction.z)});

        int normalIndex;
        if (Mathf.Approximately(Mathf.Abs(ray.Direction.x), maxC))
            normalIndex = 0;
        else if (Mathf.Approximately(Mathf.Abs(ray.Direction.z), maxC))
            normalIndex = 2;
        else
            normalIndex = 1;

        var p = ray.Origin;
        var vector3I = p;
        var ci = 0f;

        while (lookBounds.Contains(p))
        {
            var points = GetPlane(p, _lookDistance << 1, normalIndex, lookBounds);
            foreach (var pos in points)
            {
                if (IsInCameraFrustrum(Chunklet.ToChunkletBounds(pos))) 
                    visibleChunks.Add((Vector2i) pos);
                else
                    oppositeList.Add(pos);
            }

            // Steps the ray one unit at a time until the coordinate on the dominant axis changes,
            // so each slab is visited once.
            while (p[normalIndex] == vector3I[normalIndex])
                p = ray.GetPoint(++ci);
            vector3I = p;
        }

        
        for (var index = 0; index < oppositeList.Count; index++)
        {
            var chunkletPosition = oppositeList[index];
            visibleChunks.Add((Vector2i) chunkletPosition);
        }

        
        p = ray.Origin;
        while (lookBounds.Contains(p))
        {
            // Moves one slab against the ray direction on the dominant axis each pass, until the
            // point leaves lookBounds.
            p[normalIndex] -= (int) Mathf.Sign(ray.Direction[normalIndex]);
            var points = GetPlane(p, _lookDistance, normalIndex, lookBounds);

            foreach (var pos in points)
            {
                if (lookBounds.Contains(pos))
                    visibleChunks.Add((Vector2i) pos);
            }
        }

        return visibleChunks;
    }

    /// <summary>
    /// Yields center, then square rings of radius 1..distance in the plane of the two axes other
    /// than normalIndex, clipped to bounds. Radius r adds 8r points, so distance 2 gives 25 before
    /// clipping.
    /// </summary>
    private static IEnumerable<Vector3i> GetPlane(Vector3i center, int distance, int normalIndex,
        ChunkletsBounds3i bounds)
    {
        int v1, v2;

        switch (normalIndex)
        {
            case 0:
                v1 = 1;
                v2 = 2;
                break;
            case 1:
                v1 = 2;
                v2 = 0;
                break;
            default:
                v1 = 0;
                v2 = 1;
                break;
        }

        yield return center;

        // Per ring, the first loop yields the two full edges along v1 and the second the two
        // shorter edges along v2, so corners are not repeated.
        for (var radius = 1; radius <= distance; radius++)
        {
            for (var k = -radius; k <= radius; k++)
            {
                var chnkPos = center;

                chnkPos[v1] += k;
                chnkPos[v2] += -radius;
                if (bounds.Contains(chnkPos))
                    yield return chnkPos;

                chnkPos[v2] += radius*2;
                if (bounds.Contains(chnkPos))
                    yield return chnkPos;
            }

            for (var k = -radius + 1; k <= radius - 1; k++)
            {
                var chnkPos = center;

                chnkPos[v2] += k;
                chnkPos[v1] += -radius;
                if (bounds.Contains(chnkPos))
                    yield return chnkPos;

                chnkPos[v1] += radius*2;
                if (bounds.Contains(chnkPos))
                    yield return chnkPos;
            }
        }
    }

    /// <summary>
    /// Builds the box's eight corners with X negated, as in PlayerLimit. It is true once any corner
    /// is on the inner side of every frustum plane.
    /// </summary>
    private bool IsInCameraFrustrum(Bounds3i bound)
    {
        var points = new Vector3[8];

        points[0].Set(-bound.Min.x, bound.Min.y, bound.Min.z);
		points[1].Set(-bound.Min.x, bound.Min.y, bound.Max.z);
		points[2].Set(-bound.Min.x, bound.Max.y, bound.Min.z);
		points[3].Set(-bound.Min.x, bound.Max.y, bound.Max.z);
		
		points[4].Set(-bound.Max.x, bound.Min.y, bound.Min.z);
		points[5].Set(-bound.Max.x, bound.Min.y, bound.Max.z);
		points[6].Set(-bound.Max.x, bound.Max.y, bound.Min.z);
        points[7].Set(-bound.Max.x, bound.Max.y, bound.Max.z);

        for (var i = 0; i < points.Length; i++)
        {
            var result = true;
            for (var j = 0; j < _cameraPlanes.Length; j++)
            {
                if (_cameraPlanes[j].GetSide(points[i]))
                    continue;
                result = false;
                break;
            }

            if (result)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Releases, resizes and requests on a normal-priority background task, while HideChunklets
    /// runs at once on the caller's thread.
    /// </summary>
    private void Rebuild(PlayerTransform playerTransform)
    {
        ThreadProcessor.AddTask(() =>
        {
            RebuildTimer.StartAverageTimer();
            var loadBounds = GetLoadBounds(playerTransform.Position);
            // Old lists chunks that fall outside the new load bounds; the map is resized only when
            // at least one must go.
            var resizeParams = _map.GetResizeParameters(loadBounds.Min, loadBounds.Max);
            if (resizeParams.Old.Count > 0)
            {
                for (var i = 0; i < resizeParams.Old.Count; i++)
                {
                    var pos = resizeParams.Old[i];
                    var chunk = _map.GetChunk(pos);
                    // Stub chunks are logged but disposed like any other chunk.
                    if (chunk is StubChunk)
                        Logger.Log("Disposed StubChunk " + pos);
                    chunk.Dispose();
                    
                    PendingChunks.Remove(pos);
                }

                ChunkProvider.ReleaseChunks(resizeParams.Old);

                _map.Resize(resizeParams.NewBounds);

                if (!IsChunkSubscriptionSuspended)
                    RequestChunks(loadBounds);
            }

            RebuildTimer.StopAverageTimer();
        }, ThreadProcessor.Priority.Normal);

        HideChunklets();
    }

    private void OnInitialBuildCompleted()
    {
        if (InitialBuildCompleted != null)
            InitialBuildCompleted();
    }

    /// <summary>
    /// True only when the integer position and its chunklet both differ; movement within one
    /// chunklet and rotation alone are ignored.
    /// </summary>
    private bool IsPlayerTransformChanged(PlayerTransform playerTransform)
    {
        return playerTransform.Position != _player.Position3i
               && Chunklet.ToChunkletPosition(playerTransform.Position) != Chunklet.ToChunkletPosition(_player.Position3i);
    }

    private Bounds2i GetLoadBounds(Vector3i playerPos)
    {
        return _isLoadAllMap ? _mapLimits : new Bounds2i(Chunk.ToChunkPosition(playerPos), _loadDistance);
    }

    protected virtual void OnInitialBuildProgressChanged(int progress)
    {
        if (InitialBuildProgressChanged != null)
            InitialBuildProgressChanged(progress);
    }

    #region Unity

    /// <summary>
    /// Single throws unless exactly one active Map and one active Player exist.
    /// </summary>
    private void Awake()
    {
        _map = NGUITools.FindActive<Map>().Single();
        _player = NGUITools.FindActive<Player>().Single();

        MultiplayerClient.Instance.ConnectionLost += OnConnectionLost;
    }

    private void OnConnectionLost()
    {
        PendingChunks.Clear();
    }

    public void Start()
    {
        _prevTransform = new PlayerTransform
        {
            Position = _player.Position3i,
            Rotation = _player.Rotation
        };
    }

    /// <summary>
    /// Either chunk handler may be attached, so both are removed. The static list is cleared so a
    /// later instance starts empty.
    /// </summary>
    private void OnDestroy()
    {
        if (ChunkProvider != null)
        {
            ChunkProvider.ChunkIsReady -= InitialChunkLoaded;
            ChunkProvider.ChunkIsReady -= ChunkProviderChunkIsReady;
            ChunkProvider.Unsubscribe();
        }
        MultiplayerClient.Instance.RemovePendingChunk -= RemovePendingChunk;
        MultiplayerClient.Instance.ConnectionLost -= OnConnectionLost;
        PendingChunks.Clear();
    }

    private void Update()
    {
        if (_player == null || !_player.Enabled)
            return;

        if (IsPlayerTransformChanged(_prevTransform))
        {
            var prevTransform = new PlayerTransform
            {
                Position = _player.Position3i,
                Rotation = _player.Rotation
            };

            // A move with unchanged chunklet Y, or into another chunk, refreshes the camera planes
            // and runs Rebuild. A pure vertical move within the same chunk only re-flags chunklets
            // of chunks in look range.
            if ((Chunklet.ToChunkletPosition(_prevTransform.Position) - Chunklet.ToChunkletPosition(_player.Position3i)).y == 0 ||
                Chunk.ToChunkPosition(_prevTransform.Position) - _player.Chunk.Position != Vector2i.Zero)
            {
                _cameraPlanes = GeometryUtility.CalculateFrustumPlanes(Camera.main);
                Rebuild(prevTransform);
            }
            else
            {
                var lookBounds = new Bounds2i(_player.Chunk.Position, _lookDistance);
                var chunkBounds = new ChunkletsBounds3i(Chunklet.ToChunkletPosition(_player.Position3i), _lookDistance);
                var chunks = _map.Chunks;
                // Map chunks are stored [z, x]; empty cells are null.
                int lenghtZ = chunks.GetLength(0), lenghtX = chunks.GetLength(1);
                for (var z = 0; z < lenghtZ; z++)
                for (var x = 0; x < lenghtX; x++)
                {
                    var chnk = chunks[z, x];
                    if (chnk != null && lookBounds.Contains(chnk.Position))
                        BuildChunklets(chnk, chunkBounds);
                }
            }

            // Updated only after a change, so small moves add up until the player crosses into
            // another chunklet.
            _prevTransform = prevTransform;
        }
    }

    /// <summary>
    /// Draws the look bounds in green, the load bounds in yellow and, with finite limits,
    /// PlayerLimit in white.
    /// </summary>
    private void OnDrawGizmos()
    {
        if (!Application.isPlaying)
            return;

        Gizmos.color = Color.green;
        var lookBounds = new ChunkletsBounds3i(Chunklet.ToChunkletPosition(_prevTransform.Position),
            _lookDistance);
        var bb = new Bounds3i(Chunklet.ToChunkletBounds(lookBounds.Min).Min,
            Chunklet.ToChunkletBounds(lookBounds.Max).Max);
        var b = Bounds3i.MapToUnityBounds(bb);
        Gizmos.DrawWireCube(b.center, b.size);

        var loadBounds = GetLoadBounds(_player.Position3i);
        var bb2 = new Bounds3i(Chunklet.ToChunkletBounds((Vector3i)loadBounds.Min).Min,
            Chunklet.ToChunkletBounds(new Vector3i(loadBounds.Max.X, 15, loadBounds.Max.Z)).Max);
        var b2 = Bounds3i.MapToUnityBounds(bb2);
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireCube(b2.center, b2.size);

        if (_map != null)
        {
            if (_map.Limits != Bounds2i.Infinite)
            {
                Gizmos.color = Color.white;
				Gizmos.DrawWireCube(PlayerLimit.center, PlayerLimit.size);
            }
        }
    }

    #endregion

    #region Nested type: PlayerTransform

    /// <summary>
    /// Integer map position plus rotation; Update compares it against the live player.
    /// </summary>
    private struct PlayerTransform
    {
        public Vector3i Position;
        public Quaternion Rotation;

        #region Overrides

        public override string ToString()
        {
            return string.Format("(PlayerTransform Pos = {0}, Rot = {1})", Position, Rotation);
        }

        #endregion
    }

    #endregion
}
