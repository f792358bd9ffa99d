using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Assets.Scripts.Localizations;
using ProtoBuf;
using protocol;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The rules the jobs rest on, each through the client's own code. The engine stand-in and the
// client's singletons are global state: the tests run one at a time and destroy what they create.
[Collection("Engine")]
public class ClientRulesTests : IDisposable
{
    private readonly List<GameObject> _objects = new List<GameObject>();

    public void Dispose()
    {
        foreach (var go in _objects) Object.DestroyImmediate(go);
    }

    private GameObject Create(string name)
    {
        var go = new GameObject(name);
        _objects.Add(go);
        return go;
    }

    private static byte[] Frame(pMessage message)
    {
        var stream = new MemoryStream();
        new LorleTix().SerializeWithLengthPrefix(stream, message, typeof(pMessage), PrefixStyle.Fixed32BigEndian, 0);
        return stream.ToArray();
    }

    private static ProtoEvent Parse(pMessage message)
    {
        return ProtoEventParser.Instance.Parse(new MemoryStream(Frame(message)));
    }

    // ---------------------------------------------------------------- chunks

    // Chunk (-1, 2) holds world x -16..-1 and z 32..47.
    private static readonly Vector2i ChunkPos = new Vector2i(-1, 2);

    private static Vector3i World(int x, int y, int z)
    {
        return new Vector3i(-16 + x, y, 32 + z);
    }

    private static int Tdl(int type, int data = 0, int light = 0)
    {
        return type | data << 16 | light << 24;
    }

    // Block index j = y + (z << 8) + (x << 12). A header h > 0 is followed by one TDL for h blocks
    // (air with light 0 is skipped), h < 0 by -h TDLs, one a block.
    private static readonly int[] Landscape =
    {
        3, Tdl(7),                              // column (0,0): bedrock y 0-2
        -3, Tdl(1), Tdl(35, 14, 0x5A), Tdl(20), // stone y 3, wool (data 14, light 0x5A) y 4, glass y 5
        250, Tdl(0, 0, 0x0F),                   // lit air y 6-255
        13312, Tdl(0),                          // dark air up to column (3,5), index 13568
        70, Tdl(3), -1, Tdl(2),                 // dirt y 0-69, grass y 70
        51896, Tdl(0),                          // dark air up to (15,255,15), index 65535
        -1, Tdl(1)                              // stone at the top of the world
    };

    private static readonly int[] Replacement =
    {
        -1, Tdl(20),    // column (0,0): glass y 0
        13567, Tdl(0),
        11, Tdl(1)      // column (3,5): stone y 0-10
    };

    // The game scene's part that chunk data goes through: MultiplayerClient, the chunk provider and
    // Map (with ItemSet for BlockSet, ScriptHost for the chunklets, and the Player that Map.Awake
    // looks up; the Player's own Awake fails for want of a model, which the engine logs).
    private Map CreateMap()
    {
        var go = Create("World");
        go.AddComponent<ScriptHost>();
        go.AddComponent<MultiplayerClient>();
        go.AddComponent<ItemSet>();
        Create("Player").AddComponent<Player>();
        var map = go.AddComponent<Map>();
        map.Init(new Bounds2i(ChunkPos, 1), Bounds2i.Infinite, 0);
        var provider = new MultiplayerChunkProvider();
        provider.Subscribe();
        provider.ChunkIsReady += chunk => map.SetChunk(chunk); // as MapOptimizer's InitialChunkLoaded
        return map;
    }

    private static void Receive(int[] tdls, bool isSpawn)
    {
        var data = new pChunkDataEvent
        {
            chunk_position = new pChunkPosition { x = ChunkPos.X, z = ChunkPos.Z },
            is_spawn = isSpawn
        };
        data.block_tdls.AddRange(tdls);
        Parse(new pMessage { type = pMessage.Type.CHUNK_DATA_EVENT, chunk_data_event = data }).ProcessEvent();
    }

    [Fact]
    public void ChunkDataGivesItsBlocksAndHeightsInTheMap()
    {
        var map = CreateMap();
        Receive(Landscape, true);

        var chunk = map.GetChunk(ChunkPos);
        Assert.True(chunk.IsSpawnChunk);
        Assert.Equal(7, map.GetBlockData(World(0, 2, 0)).Id);
        Assert.Equal(1, map.GetBlockData(World(0, 3, 0)).Id);
        var wool = map.GetBlockData(World(0, 4, 0));
        Assert.Equal((35, 14, 0x5A), (wool.Id, wool.Data, wool.Light));
        Assert.Equal(20, map.GetBlockData(World(0, 5, 0)).Id);
        var litAir = map.GetBlockData(World(0, 255, 0));
        Assert.Equal((0, 0x0F), (litAir.Id, litAir.Light));
        Assert.Equal(0, map.GetBlockData(World(0, 0, 1)).Id);
        Assert.Equal(3, map.GetBlockData(World(3, 69, 5)).Id);
        Assert.Equal(2, map.GetBlockData(World(3, 70, 5)).Id);
        Assert.Equal(0, map.GetBlockData(World(3, 71, 5)).Id);
        Assert.Equal(1, map.GetBlockData(World(15, 255, 15)).Id);
        // Heights: one above the top opaque block (the glass doesn't count), 0 where there is none.
        Assert.Equal(5, chunk.HeightMap[0][0]);
        Assert.Equal(71, chunk.HeightMap[3][5]);
        Assert.Equal(256, chunk.HeightMap[15][15]);
        Assert.Equal(0, chunk.HeightMap[7][7]);

        // Sent again (as after a re-subscription), the chunk replaces the first one, also when it is
        // decoded into the storage that the replaced chunk gave back.
        Receive(Replacement, false);
        Receive(Replacement, false);
        chunk = map.GetChunk(ChunkPos);
        Assert.False(chunk.IsSpawnChunk);
        Assert.Equal(20, map.GetBlockData(World(0, 0, 0)).Id);
        Assert.Equal(0, map.GetBlockData(World(0, 4, 0)).Id);
        Assert.Equal(1, map.GetBlockData(World(3, 10, 5)).Id);
        Assert.Equal(0, map.GetBlockData(World(3, 70, 5)).Id);
        Assert.Equal(0, map.GetBlockData(World(15, 255, 15)).Id);
        Assert.Equal(0, chunk.HeightMap[0][0]);
        Assert.Equal(11, chunk.HeightMap[3][5]);
        Assert.Equal(0, chunk.HeightMap[15][15]);
    }

    // Each chunklet's counts match its blocks: empty = air, solid = opaque.
    private static void AssertCounts(Chunk chunk)
    {
        foreach (var chunklet in chunk.Chunklets)
        {
            int empty = 0, solid = 0;
            for (int x = 0; x < 16; x++)
                for (int z = 0; z < 16; z++)
                    for (int y = chunklet.Position.y << 4, top = y + 16; y < top; y++)
                    {
                        var block = chunk.GetBlock(x, y, z);
                        if (block.IsEmpty) empty++;
                        if (!block.IsTransparent) solid++;
                    }
            Assert.Equal((chunklet.Position.y, empty, solid),
                         (chunklet.Position.y, chunklet.EmptyBlocksCount, chunklet.SolidBlocksCount));
        }
    }

    [Fact]
    public void SetBlockKeepsTheChunkletCounts()
    {
        var map = CreateMap();
        Receive(Landscape, false);
        var chunk = map.GetChunk(ChunkPos);
        AssertCounts(chunk);

        var stone = new BlockData(BlockSet.Instance[1], 0);
        var glass = new BlockData(BlockSet.Instance[20], 0);
        var edits = new[]
        {
            (World(3, 72, 5), stone),           // placed in air
            (World(3, 73, 5), glass),           // transparent, placed in air
            (World(3, 70, 5), glass),           // grass replaced
            (World(3, 69, 5), new BlockData()), // dirt broken
            (World(0, 5, 0), new BlockData()),  // glass broken
            (World(15, 254, 15), stone)         // under the top of the world
        };
        foreach (var (position, block) in edits)
        {
            map.SetBlock(block, position);
            Assert.Equal(block.Id, map.GetBlockData(position).Id);
            AssertCounts(chunk);
        }
    }

    // ---------------------------------------------------------------- the chunk window

    private static HashSet<Vector2i> Cells(int minX, int maxX, int minZ, int maxZ)
    {
        var cells = new HashSet<Vector2i>();
        for (int x = minX; x <= maxX; x++)
            for (int z = minZ; z <= maxZ; z++)
                cells.Add(new Vector2i(x, z));
        return cells;
    }

    [Fact]
    public void ChunkWindowFollowsThePlayer()
    {
        // The player's block rounds to the nearest integer; chunks round down, local positions wrap.
        var block = Vector3i.Unity2MapPosition(new Vector3(-0.6f, 70.5f, 15.5f));
        Assert.Equal(new Vector3i(-1, 71, 16), block);
        Assert.Equal(new Vector3i(2, 0, -2), Vector3i.Unity2MapPosition(new Vector3(2.49f, -0.5f, -2.5f)));
        var center = Chunk.ToChunkPosition(block);
        Assert.Equal(new Vector2i(-1, 1), center);
        Assert.Equal(new Vector2i(-2, -1), Chunk.ToChunkPosition(-17, -16));
        Assert.Equal(new Vector3i(15, 71, 0), Chunk.ToLocalPosition(block));

        // The window of radius 2 around it, and what moving one chunk east loads and unloads.
        var window = new Bounds2i(center, 2);
        var cells = new List<Vector2i>();
        window.GetVectorsIntoList(ref cells);
        Assert.Equal(25, cells.Count);
        Assert.True(Cells(-3, 1, -1, 3).SetEquals(cells));
        var moved = new Bounds2i(center + Vector2i.Right, 2);
        var unload = new List<Vector2i>();
        window.Substract(moved, ref unload);
        var load = new List<Vector2i>();
        moved.Substract(window, ref load);
        Assert.Equal(5, unload.Count);
        Assert.True(Cells(-3, -3, -1, 3).SetEquals(unload));
        Assert.Equal(5, load.Count);
        Assert.True(Cells(2, 2, -1, 3).SetEquals(load));

        // The grid (Map's chunks) is indexed by world position within the window, both ends
        // included; sliding it a chunk east, west, north or south keeps the chunks still inside at
        // their positions and empties the rest.
        var grid = new Grid<string>(window.Min, window.Max);
        foreach (var cell in cells) grid.Set(cell.ToString(), cell);
        Assert.True(grid.IsCorrectIndex(window.Min) && grid.IsCorrectIndex(window.Max));
        Assert.False(grid.IsCorrectIndex(window.Max + Vector2i.Right) || grid.IsCorrectIndex(window.Min + Vector2i.Back));
        foreach (var step in new[] { new Vector2i(1, 0), new Vector2i(-1, 0), new Vector2i(0, 1), new Vector2i(0, -1) })
        {
            var next = new Bounds2i(window.Min + step, window.Max + step);
            grid.Resize(next);
            next.GetVectorsIntoList(ref cells);
            foreach (var cell in cells)
            {
                Assert.Equal(window.Contains(cell) ? cell.ToString() : null, grid.Get(cell));
                grid.Set(cell.ToString(), cell);
            }
            window = next;
        }
    }

    // ---------------------------------------------------------------- tasks

    [Fact]
    public void MainThreadTasksRunInTheFrameAndOthersOnTheWorker()
    {
        Create("Tasks").AddComponent<ThreadProcessor>();
        int frameThread = Thread.CurrentThread.ManagedThreadId;
        int mainTaskThread = 0, workerTaskThread = 0;
        bool mainTaskIsMain = false, workerTaskIsMain = true;
        ThreadProcessor.AddTask(() =>
        {
            mainTaskThread = Thread.CurrentThread.ManagedThreadId;
            mainTaskIsMain = ThreadProcessor.IsMainThread;
        }, ThreadProcessor.Priority.MainThread);
        using (var done = new ManualResetEventSlim())
        {
            ThreadProcessor.AddTask(() =>
            {
                workerTaskThread = Thread.CurrentThread.ManagedThreadId;
                workerTaskIsMain = ThreadProcessor.IsMainThread;
                done.Set();
            });
            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
        }
        Assert.NotEqual(frameThread, workerTaskThread);
        Assert.False(workerTaskIsMain);
        Assert.Equal(0, mainTaskThread); // the worker ran, the main-thread task waits for a frame

        EngineHost.Step();
        Assert.Equal(frameThread, mainTaskThread);
        Assert.True(mainTaskIsMain);
    }

    // ---------------------------------------------------------------- texts

    [Fact]
    public void LanguageReadsItsFileAndFallsBack()
    {
        Assert.Equal("Options", Language.Get("MainMenu_OPTIONS"));
        Assert.Equal("No_such_key", Language.Get("No_such_key"));
        try
        {
            Language.SwitchLanguage(LanguageCode.Russian);
            Assert.Equal("Настройки", Language.Get("MainMenu_OPTIONS"));
            Assert.Equal("Download", Language.Get("MainMenu_DOWNLOAD")); // not in Russian.txt
        }
        finally
        {
            Language.SwitchLanguage(LanguageCode.English);
        }
    }

    // ---------------------------------------------------------------- chat window

    [Fact]
    public void ChatWindowHidesTheOldestPastFiveAndAReusedLineKeepsItsOwnTime()
    {
        Create("Tasks").AddComponent<ThreadProcessor>();
        var wnd = Create("ChatWnd").AddComponent<UITablePositioned>().gameObject.AddComponent<OnScreenMessagesWnd>();
        wnd.ShowTimeInSecs = 2;
        wnd.Enabled = true;
        Func<string[]> shown = () => wnd.GetComponentsInChildren<ChatMessage>()
            .Where(m => m != wnd.ChatMessage && m.gameObject.activeSelf).Select(m => m.Text).OrderBy(t => t).ToArray();
        for (int i = 1; i <= 6; i++) wnd.Add("m" + i);
        EngineHost.Step();
        Assert.Equal(new[] { "m2", "m3", "m4", "m5", "m6" }, shown());

        EngineHost.Run(0.5f);
        wnd.Add("m7"); // takes m1's line, whose timer is still running
        EngineHost.Run(1.75f);
        Assert.Equal(new[] { "m7" }, shown());
    }

    // ---------------------------------------------------------------- the client's frames

    [Fact]
    public void ActionFramesReadBackAndEventFramesParseToTheirEvents()
    {
        Create("Network").AddComponent<MultiplayerClient>();

        // Wool (data 14) placed at local (3, 70, 5) of chunk (-1, 2), framed as the client sends it.
        var stream = new MemoryStream();
        new PutBlockAction(new Vector3i(3, 70, 5), new Vector2i(-1, 2), 35, 14).Serialize(stream);
        var frame = stream.ToArray();
        Assert.Equal(frame.Length - 4, frame[0] << 24 | frame[1] << 16 | frame[2] << 8 | frame[3]);
        var sent = (pMessage)new LorleTix().DeserializeWithLengthPrefix(new MemoryStream(frame), null,
            typeof(pMessage), PrefixStyle.Fixed32BigEndian, 0);
        Assert.Equal(pMessage.Type.PUT_BLOCK_ACTION, sent.type);
        var put = sent.put_block_action;
        Assert.Equal((-1, 2), (put.chunk_position.x, put.chunk_position.z));
        Assert.Equal(70 + (5 << 8) + (3 << 12), put.block_id);
        Assert.Equal(35 | 14 << 16, put.block_tdl);

        // Relayed by the server as PUT_BLOCK_EVENT, it comes back as the block that was placed.
        var relayed = Parse(new pMessage
        {
            type = pMessage.Type.PUT_BLOCK_EVENT,
            put_block_event = new pPutBlockEvent
            {
                chunk_position = put.chunk_position, block_id = put.block_id, block_tdl = put.block_tdl
            }
        });
        Assert.IsType<PutBlockEvent>(relayed);
        var seen = new List<BlockInfo>();
        MultiplayerClient.Instance.ModifiedBlock += seen.Add;
        relayed.ProcessEvent();
        var b = Assert.Single(seen);
        Assert.Equal((3, 70, 5, -1, 2, 35, 14), (b.x, b.y, b.z, b.chunkX, b.chunkZ, b.blockType, b.BlockData));

        // Every event class comes back as itself from a frame of its own type: each key of
        // ProtoEventParser names the pMessage.Type member that its event reads. (The parser maps
        // USER_ACCOUNT_UPDATED_EVENT to nothing: the client ignores it.)
        var eventClasses = typeof(ProtoEvent).Assembly.GetTypes().Where(t =>
            t.IsSubclassOf(typeof(ProtoEvent)) && !t.IsAbstract && t != typeof(UserAccountUpdatedEvent));
        foreach (var eventClass in eventClasses)
        {
            var kind = ((ProtoEvent)Activator.CreateInstance(eventClass, true)).GetType();
            var parsed = Parse(new pMessage { type = kind });
            Assert.True(parsed != null && ((object)parsed).GetType() == eventClass, eventClass.Name + " from " + kind);
        }
    }
}
