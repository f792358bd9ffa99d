using System.IO;
using Xunit;

// Other players and the connection's loss, through starts that run side by side
// against the game server stand-in.
[Collection("Processes")]
public class PlayersTests
{
    // Teleported to the middle of chunk (1, 1), outside the spawn chunk: the world's (24, 64, 24).
    private static readonly string[] ToChunk11 = { "click PositionInfo", "type Input 1 1" };

    [Fact]
    public void TwoPlayersSeeEachOtherMoveDigBreakChatAndLeave()
    {
        using (var server = new Processes.Server())
        using (var a = new Processes.Start(Processes.NewFolder(), Processes.Play))
        {
            Assert.True(a.Sees("ToolboxOnInitialized"), a.Output);     // the world is ready for input
            using (var b = new Processes.Start(Processes.NewFolder(), Processes.Play))
            {
                Assert.True(b.Sees("ToolboxOnInitialized"), b.Output);
                Assert.True(b.Sees("[NickName] Player1"), b.Output);
                Assert.True(a.Sees("[NickName] Player2"), a.Output);

                a.Type(ToChunk11);
                b.Type(ToChunk11);
                Assert.True(b.Sees("Enemy Player1 at (24.0, 63.5, 24.0)"), b.Output);
                Assert.True(a.Sees("Enemy Player2 at (24.0, 63.5, 24.0)"), a.Output);

                // B looks down and digs the block that both stand on: A sees it go, and both fall. (B's dig
                // animation is not checked: the figure plays it between frames, on the task thread.)
                b.Type("drag 640 600 640 430 1", "touch 640 470 4");
                Assert.True(a.Sees("[Position] 24, 63, 24"), a.Output);
                Assert.True(a.Sees("Enemy Player2 at (24.0, 62.5, 24.0)"), a.Output);
                Assert.DoesNotContain("Player1(1)] PUT_BLOCK_ACTION", server.Log);   // no echo from A

                b.Type("click Chat", "type Input hello");
                Assert.True(a.Sees("Player2> hello", 10), a.Output);
                Assert.True(b.Sees("Player2> hello", 10), b.Output);

                a.Type("click Menu", "click PlayersListBtn");
                Assert.True(a.Sees("[Label] Player2"), a.Output);
                Assert.Contains("[Label] Player1 (you)", a.Output);
                a.Type("key Escape");
            }
            Assert.True(a.Sees("Enemy Player2 is gone"), a.Output);
        }
    }

    // A loses the server and gets it back restarted within the reconnect attempts; B, from a
    // copy of A's folder (the same account), logs A out remotely; then B loses the server for good.
    [Fact]
    public void ConnectionLossReconnectsToARestartedServerThenRemoteLogoutThenTheConnectionError()
    {
        string serverFolder = Processes.NewFolder(), folderA = Processes.NewFolder(), folderB = Processes.NewFolder();
        using (var a = new Processes.Start(folderA, Processes.Play))
        {
            using (new Processes.Server(serverFolder, ""))
                Assert.True(a.Sees("[MenuLabel] Menu"), a.Output);
            CopyFolder(Path.Combine(folderA, "PersistentData"), Path.Combine(folderB, "PersistentData"));
            using (var b = new Processes.Start(folderB))
            {
                a.Type(LookAround);     // the moves it sends find the connection gone
                Assert.True(a.Sees("Reconnect attempt: 1"), a.Output);
                using (var server = new Processes.Server(serverFolder, ""))
                {
                    Assert.True(a.Sees("Connection restored user_id: 1"), a.Output);
                    Assert.Contains("SETUP_PROTOCOL_ACTION", server.Log);
                    Assert.Contains("RESTORE_USER_SESSION_ACTION user 1 -> restored, back on the map", server.Log);

                    b.Type(Processes.Play);
                    Assert.True(a.Sees("[TextLabel] You have logged in from another device."), a.Output);
                    var logout = a.Output.Length;
                    a.Type("click OkButton");
                    Assert.True(a.Sees("[PlayLabel] Play", 10, logout), a.Output);
                    Assert.True(b.Sees("[MenuLabel] Menu"), b.Output);
                }
                b.Type(LookAround);
                Assert.True(b.Sees("Reconnect attempt: 4"), b.Output);
                Assert.True(b.Sees("[TextLabel] Could not connect to the server."), b.Output);
                var error = b.Output.Length;
                b.Type("click OkButton");
                Assert.True(b.Sees("[PlayLabel] Play", 10, error), b.Output);
            }
        }
    }

    private static readonly string[] LookAround = { "drag 600 500 700 500 1" };

    private static void CopyFolder(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (var file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
    }
}
