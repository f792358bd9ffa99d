// Stand-in for the game's server (not the real server): the state it keeps in memory while it runs —
// accounts (also in a file, to outlive a restart), who is on the map, and the flat world with the
// blocks that players changed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using protocol;

namespace GameServer
{
    // A registered player: credentials, profile, and what the server remembers of them on the map.
    internal sealed class Account
    {
        public long Id;
        public string AuthKey;
        public string Nickname;
        public int Skin;
        public int Weapon;
        public long SessionSecret;              // 0 when logged out
        [JsonIgnore] public Session Connection; // the connection logged in as this account, or null
        public bool OnMap;
        public bool RejoinOnRestore;            // was on the map when its connection dropped
        public pPlayerPosition Position;        // last known position, kept after leaving the map
        [JsonIgnore] public readonly HashSet<(int X, int Z)> Chunks = new HashSet<(int X, int Z)>();

        public string Label { get { return Nickname + "(" + Id + ")"; } }

        public pUserAccountInfo Info()
        {
            return new pUserAccountInfo { user_id = Id, nickname = Nickname, coins = 0, skin = Skin };
        }
    }

    internal static class World
    {
        // Every handler runs under this lock; it guards all the state below.
        public static readonly object Sync = new object();

        // The protocol settings sent on set-up; the checks below use the same numbers.
        public static readonly pProtocolSettings Settings = new pProtocolSettings
        {
            ping_timeout_in_sec = 10,
            is_update_needed = false,
            max_chat_message_length = 100,
            min_nickname_length = 3,
            max_nickname_length = 16,
            min_time_between_move_actions_in_millis = 100,
            chunk_price = 100,
            max_subscribed_chunks = 17 * 17,    // the client's largest window is 15 x 15 (radius 6 + 1)
        };

        public static bool CriticalUpdate;                      // start-up options (Program.cs)
        public static bool AskNickname;
        public static bool RefuseSkin;

        public const int SkinCount = 24;                        // Skin.cs: Red … Queen
        public const long ChangesTtlMillis = 24L * 3600 * 1000; // ChunkContent.TTL, shown in milliseconds

        // Block ids (BlockSet.cs) and the flat world's layers.
        public const int Air = 0, Stone = 1, Grass = 2, Dirt = 3, Bedrock = 7, WoodDoor = 0x40, IronDoor = 0x47;
        public const int StoneTop = 59, DirtTop = 62, GrassY = 63;
        private const int FullSkyLight = 15 << 24;              // light byte = block light << 4 | sky light

        public static readonly Dictionary<long, Account> Accounts = new Dictionary<long, Account>();
        private static readonly Dictionary<(int, int), Dictionary<int, int>> Changes =
            new Dictionary<(int, int), Dictionary<int, int>>();
        private static readonly Random Rng = new Random();
        private static long _nextId = 1;

        // Accounts outlive a restart, as the real server's do: kept in accounts.json in the working
        // folder after each action and read back on start, where every connection counts as dropped.
        private const string AccountsFile = "accounts.json";
        private static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true };

        public static void Load()
        {
            if (!File.Exists(AccountsFile))
                return;
            foreach (var a in JsonSerializer.Deserialize<List<Account>>(File.ReadAllText(AccountsFile), Json))
            {
                a.RejoinOnRestore |= a.OnMap;
                a.OnMap = false;
                Accounts.Add(a.Id, a);
                _nextId = Math.Max(_nextId, a.Id + 1);
            }
        }

        public static void Save()
        {
            File.WriteAllText(AccountsFile, JsonSerializer.Serialize(Accounts.Values, Json));
        }

        public static bool IsSpawn(int cx, int cz) { return cx == 0 && cz == 0; }

        public static IEnumerable<Account> PlayersOnMap()
        {
            foreach (var a in Accounts.Values)
                if (a.OnMap && a.Connection != null)
                    yield return a;
        }

        public static Account FindByNickname(string nickname)
        {
            foreach (var a in Accounts.Values)
                if (string.Equals(a.Nickname, nickname, StringComparison.OrdinalIgnoreCase))
                    return a;
            return null;
        }

        // null when the nickname is acceptable for `self` (null: a new account), else the error.
        public static ActionError? CheckNickname(string nickname, Account self)
        {
            if (nickname == null || nickname.Trim().Length == 0 ||
                nickname.Length < Settings.min_nickname_length || nickname.Length > Settings.max_nickname_length)
                return ActionError.INVALID_NICKNAME;
            var owner = FindByNickname(nickname);
            return owner != null && owner != self ? ActionError.NICKNAME_EXISTS : (ActionError?)null;
        }

        public static Account Register(string nickname)
        {
            var a = new Account { Id = _nextId++, AuthKey = Guid.NewGuid().ToString("N") };
            a.Nickname = string.IsNullOrEmpty(nickname) ? "Player" + a.Id : nickname;
            while (FindByNickname(a.Nickname) != null)
                a.Nickname += "_";
            Accounts.Add(a.Id, a);
            return a;
        }

        public static long NewSecret()
        {
            long s;
            do s = Rng.NextInt64(); while (s == 0);
            return s;
        }

        // ---- blocks: index j = y + (z << 8) + (x << 12); TDL = type | data << 16 | light << 24 ----

        private static int FlatType(int y)
        {
            return y == 0 ? Bedrock : y <= StoneTop ? Stone : y <= DirtTop ? Dirt : y == GrassY ? Grass : Air;
        }

        // The block's type and data (no light) at an index of a chunk.
        public static int BlockAt(int cx, int cz, int index)
        {
            Dictionary<int, int> changed;
            int tdl;
            if (Changes.TryGetValue((cx, cz), out changed) && changed.TryGetValue(index, out tdl))
                return tdl;
            return FlatType(index & 255);
        }

        public static void SetBlock(int cx, int cz, int index, int tdl)
        {
            Dictionary<int, int> changed;
            if (!Changes.TryGetValue((cx, cz), out changed))
                Changes.Add((cx, cz), changed = new Dictionary<int, int>());
            changed[index] = tdl & 0xFFFFFF;
        }

        // Where a player stands in a chunk: the middle column, just above its highest block.
        public static pPlayerPosition StandingPosition(int cx, int cz)
        {
            int column = (8 << 12) | (8 << 8), y = 255;
            while (y > 0 && (BlockAt(cx, cz, column + y) & 0xFFFF) == Air)
                y--;
            return new pPlayerPosition
            {
                chunk_position = new pChunkPosition { x = cx, z = cz },
                x = 8f, y = y + 1, z = 8f, yaw = 0, pitch = 0,
            };
        }

        public static pChunkDataEvent ChunkData(int cx, int cz)
        {
            var blocks = new int[65536];
            for (int j = 0; j < blocks.Length; j++)
                blocks[j] = BlockAt(cx, cz, j);
            // Sky light: full in the air of each column down to its first block.
            for (int column = 0; column < blocks.Length; column += 256)
                for (int y = 255; y >= 0 && (blocks[column + y] & 0xFFFF) == Air; y--)
                    blocks[column + y] |= FullSkyLight;

            var e = new pChunkDataEvent
            {
                chunk_position = new pChunkPosition { x = cx, z = cz },
                is_spawn = IsSpawn(cx, cz),
                changes_ttl = ChangesTtlMillis,
            };
            Encode(blocks, e.block_tdls);
            return e;
        }

        // Run-length encoding as ChunkDataEvent decodes it: a header h > 0 and one TDL repeated
        // h times, or a header -n and n literal TDLs.
        public static void Encode(int[] blocks, List<int> output)
        {
            int i = 0;
            while (i < blocks.Length)
            {
                int run = 1;
                while (i + run < blocks.Length && blocks[i + run] == blocks[i])
                    run++;
                if (run > 1)
                {
                    output.Add(run);
                    output.Add(blocks[i]);
                    i += run;
                    continue;
                }
                int start = i;
                while (i < blocks.Length && (i + 1 == blocks.Length || blocks[i + 1] != blocks[i]))
                    i++;
                output.Add(start - i);
                for (int k = start; k < i; k++)
                    output.Add(blocks[k]);
            }
        }
    }
}
