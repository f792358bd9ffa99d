using System.IO;
using System.Linq;
using Xunit;

// The start and the client as the program joins them, against the game server stand-in.
[Collection("Processes")]
public class StartTests
{
    /// <summary>
    /// Waits ten seconds after Play so the world can load before "show" prints it.
    /// </summary>
    private static readonly string[] Play = Processes.Play.Concat(new[] { "wait 10", "show" }).ToArray();

    [Fact]
    public void MenuShowsItsButtonsAndVersion()
    {
        var output = Processes.RunStart(Processes.NewFolder(), "show");
        Assert.Contains("Loading scene Menu", output);
        foreach (var label in new[] { "[PlayLabel] Play", "[OptionsLabel] Options", "[MoreLabel] More games", "[Version] Version 1.2.1" })
            Assert.Contains(label, output);
    }

    [Fact]
    public void ServerAddressIsStoredAndShownAgain()
    {
        var folder = Processes.NewFolder();
        Processes.RunStart(folder, "type ServerAddress 127.0.0.1");
        // The address is written to the folder's PlayerPrefs.json, and a second run in the same
        // folder shows it again.
        Assert.Contains("127.0.0.1", File.ReadAllText(Path.Combine(folder, "PersistentData", "PlayerPrefs.json")));
        Assert.Contains("[ServerAddressLabel] 127.0.0.1", Processes.RunStart(folder, "show"));
    }

    [Fact]
    public void PlayRegistersJoinsAndLoadsTheWorldThenLogsInNextTime()
    {
        // The server runs only inside this block and is disposed at its end.
        using (var server = new Processes.Server())
        {
            var folder = Processes.NewFolder();
            var output = Processes.RunStart(folder, Play);
            Assert.Contains("Multiplayer - registering", output);
            Assert.Contains("Login Ok", output);
            Assert.Contains("Loading scene Game (additive)", output);
            Assert.Contains("Spawn chunk: 0, 0", output);
            Assert.Contains("Total: ", output);
            Assert.Contains("[Position] 8, 64, 8", output);
            Assert.Contains("[MenuLabel] Menu", output);
            Assert.Contains("JOIN_MAP_ACTION", server.Log);
            Assert.Contains("SUBSCRIBE_CHUNKS_ACTION", server.Log);

            // This reuses the folder, so the stored account logs in without registering: one
            // register and two logins in all.
            var again = Processes.RunStart(folder, "click Play", "wait 3", "show");
            Assert.DoesNotContain("registering", again);
            Assert.Contains("Return to where you were last time?", again);
            Assert.Equal(1, Processes.CountOf(server.Log, "REGISTER_ACTION"));
            Assert.Equal(2, Processes.CountOf(server.Log, "LOGIN_ACTION"));
        }
    }

    [Fact]
    public void PlayWithNoServerShowsTheConnectionErrorAndReturnsToTheMenu()
    {
        var output = Processes.RunStart(Processes.NewFolder(),
            "type ServerAddress 127.0.0.1", "click Play", "wait 2", "show", "click OkButton", "wait 1", "show");
        var error = output.IndexOf("[TextLabel] Could not connect to the server.");
        Assert.True(error > 0, output);
        // The Play label must appear after the error, which shows that OK led back to the menu.
        Assert.Contains("[PlayLabel] Play", output.Substring(error));
    }
}
