using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The loaded world, from the start against the game server stand-in.
// Jobs that share a world load share one run (a class fixture); each test checks its own job.
// Screen points: 1280x720 from the bottom left; touches act between y 428 and 620, above the HUD.
public abstract class WorldRun
{
    public readonly string Output, Server, Folder = Processes.NewFolder();
    public readonly string[] Shows;

    protected WorldRun(params string[] commands)
    {
        using (var server = new Processes.Server())
        {
            Output = Processes.RunStart(Folder, Processes.Play.Concat(new[] { "wait 10" }).Concat(commands).ToArray());
            Server = server.Log;
        }
        // What each `show` printed, up to the next command.
        Shows = Output.Split("> show").Skip(1).Select(s => s.Split("\n> ")[0]).ToArray();
    }

    // The moves the server received after the first line containing `after`: world x, y, z and
    // the pitch and time that the client sent.
    public List<(float X, float Y, float Z, int Yaw, int Pitch, long At)> Moves(string after = "")
    {
        var log = Server.Substring(Server.IndexOf(after, StringComparison.Ordinal));
        return Regex.Matches(log, @"PLAYER_MOVE_ACTION chunk \((-?\d+),(-?\d+)\) at \(([-\d.]+),([-\d.]+),([-\d.]+)\) yaw (\d+) pitch (\d+) at (\d+) ms")
            .Select(m => m.Groups.Values.Skip(1).Select(g => float.Parse(g.Value, CultureInfo.InvariantCulture)).ToArray())
            .Select(v => (v[0] * 16 + v[2], v[3], v[1] * 16 + v[4], (int)v[5], (int)v[6], (long)v[7])).ToList();
    }

    // The world z of a block that the server received as PUT_BLOCK_ACTION of that type.
    public int PutBlockZ(int type)
    {
        var m = Regex.Match(Server, @"PUT_BLOCK_ACTION chunk \(-?\d+,(-?\d+)\) block (\d+) type " + type + " ");
        Assert.True(m.Success, Server);
        return int.Parse(m.Groups[1].Value) * 16 + (int.Parse(m.Groups[2].Value) >> 8 & 15);
    }
}

// At the spawn: the overlays, walking, jumping, looking, chat and a refused dig.
public sealed class SpawnRun : WorldRun
{
    // The game menu, opened and closed, leaves one position-label loop (each HUD enabling starts one).
    public SpawnRun() : base("show", "click Menu", "click BackToGameBtn", "wait 0.3", "key Tab 1", "show", "key Tab 1", "show",
        "press ForwardButton 1", "wait 0.5", "show", "press Jump 0.3", "wait 1",
        "drag 640 500 840 500 0.3", "drag 640 600 640 400 0.5", "press ForwardButton 0.3", "wait 0.5", "show",
        "click Chat", "type Input hello world", "wait 1", "show", "click Chat", "type Input", "wait 0.3",
        "click Chat", "type Input " + new string('x', 120), "wait 1",
        "click ToggleChat", "show", "click ToggleChat", "show", "touch 640 500 3", "wait 0.3", "show") { }
}

[Collection("Processes")]
public class SpawnTests : IClassFixture<SpawnRun>
{
    private readonly SpawnRun _run;
    public SpawnTests(SpawnRun run) { _run = run; }

    [Fact]
    public void DebugOverlaysShowAndTabTogglesThePositionLabel()
    {
        foreach (var label in new[] { "[NetworkDebug]", "[PoolsDebug] Pools: ", "[ThreadsDebug] Tasks: ", "[Position] 8, 64, 8" })
            Assert.Contains(label, _run.Shows[0]);
        // The label reads Tab once a second, so a hold of a second toggles it once or, rarely, not at
        // all: of two holds, one leaves it hidden.
        Assert.False(_run.Shows[1].Contains("[Position]") && _run.Shows[2].Contains("[Position]"), _run.Output);
    }

    [Fact]
    public void JoystickMovesThePlayerAndMovesGoAtMostEvery100Ms()
    {
        var walk = _run.Moves().Where(m => m.Z > 8.05f && m.Yaw == 0).ToList();
        Assert.InRange(walk.Max(m => m.Z), 11, 14);
        for (var i = 1; i < walk.Count; i++) Assert.True(walk[i].At - walk[i - 1].At >= 100, _run.Server);
    }

    [Fact]
    public void JumpLiftsThePlayerAndHeComesDown()
    {
        var jump = _run.Moves().SkipWhile(m => m.Y < 64.2f).ToList();
        Assert.NotEmpty(jump);
        Assert.Contains(jump, m => m.Y == 63.5f);
    }

    [Fact]
    public void DraggingTurnsThePlayerAndThePitchStopsAt89Degrees()
    {
        Assert.Contains("[Direction] East", _run.Shows[4]);
        // Yaw 100° and pitch 89° (asked for 100°) as the client sends them: radians * 40.76.
        Assert.Contains(_run.Moves(), m => m.Yaw == 71 && m.Pitch == 63);
    }

    [Fact]
    public void ChatMessageComesBackAsNameAndText()
    {
        Assert.Contains("CHAT_ACTION \"hello world\"", _run.Server);
        Assert.Contains("[_label] Player1> hello world", _run.Shows[5]);
    }

    [Fact]
    public void EmptyChatIsNotSent()
    {
        Assert.Equal(2, Regex.Matches(_run.Server, "CHAT_ACTION").Count);
    }

    [Fact]
    public void ChatIsCutAtTheServersLengthLimitLessTheName()
    {
        // max_chat_message_length 100 - 2 - "Player1".
        Assert.Contains("CHAT_ACTION \"" + new string('x', 91) + "\"", _run.Server);
    }

    [Fact]
    public void ChatToggleHidesAndShowsTheChatWindow()
    {
        Assert.DoesNotContain("Player1> hello world", _run.Shows[6]);
        Assert.Contains("[_label] Player1> hello world", _run.Shows[7]);
    }

    [Fact]
    public void DiggingInTheSpawnChunkIsRefused()
    {
        Assert.Contains("You cannot build or dig in the spawn area.", _run.Shows[8]);
        Assert.Contains("HAND_ACTION STARTED_DIGGING", _run.Server);
        Assert.DoesNotContain("PUT_BLOCK_ACTION", _run.Server);
    }
}

// Teleported to chunk (1,1), at (24, 63.5, 24) looking north: the palette, a two-block pillar and
// water against its side at eye height, walked into.
public sealed class BuildRun : WorldRun
{
    public BuildRun() : base("click PositionInfo", "type Input abc", "show", "click OkButton", "show",
        "type Input 1 1", "wait 5", "show", "click ShowPaletteBtn", "show", "click 008", "click ShowPaletteBtn",
        "click 003", "show", "wait 0.3", "drag 640 600 640 498 0.5", "touch 640 500 0",
        "drag 640 500 640 543 0.3", "touch 640 500 0", "drag 640 500 640 540 0.3", "click 000", "show",
        "touch 640 500 0", "press ForwardButton 1", "wait 3", "press BackwardButton 0.3", "wait 0.5") { }
}

[Collection("Processes")]
public class BuildTests : IClassFixture<BuildRun>
{
    private readonly BuildRun _run;
    public BuildTests(BuildRun run) { _run = run; }

    [Fact]
    public void TeleportWithBadInputShowsTheErrorAndPromptsAgain()
    {
        Assert.Contains("Enter two whole numbers, x and z, separated by a space.", _run.Shows[0]);
        Assert.Contains("[Label] Teleport", _run.Shows[1]);
        Assert.Equal(1, Regex.Matches(_run.Server, "TELEPORT_ACTION").Count);
    }

    [Fact]
    public void TeleportMovesThePlayerAndReloadsTheWorldThere()
    {
        Assert.Contains("TELEPORT_ACTION to (1,1)", _run.Server);
        Assert.Contains("Game - OnTeleportFinished", _run.Output);
        Assert.Contains("[ChunkX] 1", _run.Shows[2]);
        Assert.Contains("[Position] 24, 64, 24", _run.Shows[2]);
        Assert.Equal(2, Regex.Matches(_run.Server, "SUBSCRIBE_CHUNKS_ACTION \\d+ chunks -> chunk data sent").Count);
    }

    [Fact]
    public void PaletteItemGoesToTheHotbarAndSlotsShowTheirBlock()
    {
        Assert.Contains("[Label] Inventory", _run.Shows[3]);
        // Water, picked from the palette, takes slot 0 and shifts Dirt from slot 2 to 3.
        Assert.Contains("[Label] Dirt", _run.Shows[4]);
        Assert.Contains("[Label] Water", _run.Shows[5]);
        Assert.Contains("type 8 data 0", _run.Server);
    }

    [Fact]
    public void TapPlacesTheHeldBlockOnTheOneTapped()
    {
        // x 8, z 10, y 64 of chunk (1,1); then on top of it, which the client holds.
        Assert.Contains("PUT_BLOCK_ACTION chunk (1,1) block 35392 type 3 data 0", _run.Server);
        Assert.Contains("PUT_BLOCK_ACTION chunk (1,1) block 35393 type 3 data 0", _run.Server);
    }

    [Fact]
    public void UnderWaterTheFogChangesAndTheClockTicks20ASecond()
    {
        Assert.Contains("PUT_BLOCK_ACTION chunk (1,1) block 35137 type 8", _run.Server);
        Assert.Contains("[Gameplay] Set environment Water", _run.Output);
        // Around `wait 3` between two walks, the moves' game times (ticks * 50 ms) are ~3 s apart.
        var moves = _run.Moves("type 8");
        var gap = moves.Zip(moves.Skip(1), (a, b) => b.At - a.At).Max();
        Assert.InRange(gap, 2200, 4000);
    }
}

// Teleported to chunk (1,1): a stone slab on the ground, then one more on its upper side.
public sealed class SlabRun : WorldRun
{
    public SlabRun() : base("click PositionInfo", "type Input 1 1", "wait 5", "click ShowPaletteBtn", "click 057",
        "click ShowPaletteBtn", "wait 0.3", "drag 640 600 640 498 0.5", "touch 640 500 0", "wait 0.3",
        "drag 640 500 640 512 0.3", "touch 640 500 0", "wait 0.5") { }
}

[Collection("Processes")]
public class SlabTests : IClassFixture<SlabRun>
{
    private readonly SlabRun _run;
    public SlabTests(SlabRun run) { _run = run; }

    // The two halves make a double slab, and the server gets that block.
    [Fact]
    public void ASlabOnAHalfSlabIsSentAsADoubleSlab()
    {
        Assert.Contains("PUT_BLOCK_ACTION chunk (1,1) block 35392 type 44 data 0", _run.Server);
        Assert.Contains("PUT_BLOCK_ACTION chunk (1,1) block 35392 type 43 data 0", _run.Server);
    }
}

// Teleported to chunk (1,1), at (24, 63.5, 24) looking north: a block where the player stands, a
// door, a hole dug behind it and walked up to sneaking.
public sealed class DigRun : WorldRun
{
    public DigRun() : base("click PositionInfo", "type Input 1 1", "wait 5", "click 002",
        "drag 640 600 640 420 0.5", "touch 640 430 0", "wait 0.3",
        "click ShowPaletteBtn", "click 097", "click ShowPaletteBtn", "wait 0.3", "drag 640 500 640 576 0.3",
        "touch 640 500 0", "press ForwardButton 1", "show", "touch 640 500 0", "press ForwardButton 1.5", "show",
        "touch 640 500 3", "wait 0.3", "click Sneak", "press ForwardButton 1.5", "wait 0.5") { }
}

[Collection("Processes")]
public class DigTests : IClassFixture<DigRun>
{
    private readonly DigRun _run;
    public DigTests(DigRun run) { _run = run; }

    [Fact]
    public void NoBlockIsPlacedWhereThePlayerStands()
    {
        Assert.DoesNotContain("type 3 ", _run.Server);
    }

    [Fact]
    public void TappingADoorOpensBothHalvesAndTheWayThrough()
    {
        Assert.Contains("PUT_BLOCK_ACTION chunk (1,1) block 35392 type 64", _run.Server);
        Assert.Contains("USE_BLOCK_ACTION chunk (1,1) block 35392 -> door toggled", _run.Server);
        Assert.Contains("[Position] 24, 64, 25", _run.Shows[0]);
        Assert.Matches(@"\[Position\] 24, 64, (2[89]|3\d)", _run.Shows[1]);
    }

    [Fact]
    public void HoldingBreaksTheBlockAndSendsItsRemoval()
    {
        Assert.Contains("[Messages] Removing block in chunklet: (1, 3, ", _run.Output);
        Assert.Matches(@"(?s)STARTED_DIGGING weapon 0\s.*PUT_BLOCK_ACTION chunk \(1,\d\) block \d+ type 0 data 0\s.*FINISHED_DIGGING", _run.Server);
    }

    [Fact]
    public void SneakingStopsAtTheEdgeOfTheHole()
    {
        var hole = _run.PutBlockZ(0);
        var sneak = _run.Moves("FINISHED_DIGGING");
        Assert.All(sneak, m => Assert.Equal(63.5f, m.Y));
        Assert.InRange(sneak.Max(m => m.Z), hole - 1, hole - 0.1f);
    }
}

// At the spawn, walked to chunk (0,1) and a block placed ahead: the game menu, the players list,
// options (auto jump off), flying after a teleport to chunk (2,2) that unloads chunks, and quit to
// title and back.
public sealed class GameMenuRun : WorldRun
{
    public GameMenuRun() : base("press ForwardButton 2.5", "wait 0.3", "click 002", "drag 640 600 640 510 0.5",
        "touch 640 500 0", "click Menu", "show", "click BackToGameBtn", "wait 0.3", "key Escape", "wait 0.3", "show",
        "key Escape", "wait 0.3", "show", "click Menu", "click PlayersListBtn", "show", "click _cancelButton",
        "click Menu", "click OptionsBtn", "wait 0.3", "click Controls", "click AutoJump", "show", "click Back", "wait 0.3",
        "press ForwardButton 1.5", "show", "click PositionInfo", "type Input 2 2", "wait 6", "click Fly", "wait 0.3", "press Jump 1", "wait 0.5", "show",
        "press Sneak 0.5", "wait 0.5", "show", "click Menu", "click QuitBtn", "wait 3", "show",
        "click Play", "wait 3", "click OkButton", "wait 11", "show") { }

    public int Y(int show) { return int.Parse(Regex.Match(Shows[show], @"\[Position\] \d+, (\d+), ").Groups[1].Value); }
}

[Collection("Processes")]
public class GameMenuTests : IClassFixture<GameMenuRun>
{
    private readonly GameMenuRun _run;
    public GameMenuTests(GameMenuRun run) { _run = run; }

    [Fact]
    public void MenuButtonOrEscapeOpensTheGameMenuAndBackOrEscapeReturns()
    {
        foreach (var show in new[] { _run.Shows[0], _run.Shows[1] })
            Assert.Contains("[0.Label] Game menu", show);
        Assert.Contains("[BackToGameBtnLabel] Back to game", _run.Shows[0]);
        Assert.DoesNotContain("Game menu", _run.Shows[2]);
        Assert.Contains("[MenuLabel] Menu", _run.Shows[2]);
    }

    [Fact]
    public void PlayersListShowsThePlayer()
    {
        Assert.Contains("[Label] Player1 (you)", _run.Shows[3]);
        Assert.Contains("[_roomNameLbl] World: Infinite World", _run.Shows[3]);
    }

    [Fact]
    public void ClosingOptionsReappliesThem()
    {
        Assert.Contains("[AutoJumpValue] Off", _run.Shows[4]);
        // Without auto jump the player no longer steps up onto the block.
        var z = int.Parse(Regex.Match(_run.Shows[5], @"\[Position\] 8, 64, (\d+)").Groups[1].Value);
        Assert.Equal(_run.PutBlockZ(3) - 1, z);
    }

    [Fact]
    public void FlyButtonTogglesGravityJumpAndSneakAscendAndDescend()
    {
        Assert.True(_run.Y(6) >= 68, _run.Shows[6]);
        Assert.True(_run.Y(7) < _run.Y(6), _run.Shows[7]);
    }

    [Fact]
    public void QuitToTitleLeavesTheMapLogsOutAndShowsTheMenuKeepingFlight()
    {
        Assert.Matches(@"LEAVE_MAP_ACTION -> left the map\s+\S+ \S+ LOGOUT_ACTION -> logged out", _run.Server);
        Assert.Contains("[PlayLabel] Play", _run.Shows[8]);
        Assert.Contains("\"IsFlying\": \"i:1\"", File.ReadAllText(Path.Combine(_run.Folder, "PersistentData", "PlayerPrefs.json")));
        // Back in the world where it was left, the player still flies: no fall to the ground.
        Assert.True(_run.Y(9) >= 66, _run.Shows[9]);
        // The second game finishes loading, with input on, and nothing throws from the quit on.
        var again = _run.Output.Substring(_run.Output.IndexOf("> click QuitBtn", StringComparison.Ordinal));
        Assert.DoesNotContain("Exception:", again);
        // The quit's own disconnect finds no game left to load the menu a second time.
        Assert.Single(Regex.Matches(again.Substring(0, again.IndexOf("> click Play", StringComparison.Ordinal)), "Loading scene Menu"));
        Assert.Contains("SetInputState(True)", again.Substring(again.LastIndexOf("Loading scene Game", StringComparison.Ordinal)));
        Assert.DoesNotContain("[Tip]", _run.Shows[9]);
    }
}
