using System.IO;
using Xunit;

// The main menu's jobs through the start and the client, against the game server stand-in.
[Collection("Processes")]
public class MenuTests
{
    private const string Address = "type ServerAddress 127.0.0.1";

    // A new working folder whose PlayerPrefs start with these "key": "typed value" pairs.
    private static string FolderWithPrefs(string pairs)
    {
        // The prefs file is written before the start launches, so the client reads these values at
        // its first frame; the braces make the pairs a JSON object, so the caller supplies the
        // commas, and an empty string yields "{}".
        var folder = Processes.NewFolder();
        Directory.CreateDirectory(Path.Combine(folder, "PersistentData"));
        File.WriteAllText(Path.Combine(folder, "PersistentData", "PlayerPrefs.json"), "{" + pairs + "}");
        return folder;
    }

    // The start, once the menu has shown (its Start has run), fed the commands.
    private static string Run(string folder, params string[] commands)
    {
        // One slot longer than the commands: "wait 0.5" goes at index 0 and the commands are
        // copied from index 1, so Run(f, "show") sends "wait 0.5" then "show".
        var all = new string[commands.Length + 1];
        all[0] = "wait 0.5";
        commands.CopyTo(all, 1);
        // RunStart closes the input and waits for the process to exit, so the output is complete
        // and the prefs file is final when this returns.
        return Processes.RunStart(folder, all);
    }

    private static string Prefs(string folder)
    {
        // Assertions match substrings of this text, so they rely on the file's exact "key":
        // "value" spacing.
        return File.ReadAllText(Path.Combine(folder, "PersistentData", "PlayerPrefs.json"));
    }

    [Fact]
    public void RegistrationAsksForTheNameTheServerWantsAndRegistersIt()
    {
        using (var server = new Processes.Server("ask-nickname"))
        {
            // Sending an empty nickname is expected to fail with NICKNAME_EXISTS under the
            // "ask-nickname" option, which brings up the name prompt that "type Input Bob"
            // answers.
            var output = Run(Processes.NewFolder(), Address, "click Play", "wait 2", "show",
                "type Input Bob", "wait 2", "show");
            Assert.Contains("[Label] Your name", output);
            Assert.Contains("nickname \"\" -> failed NICKNAME_EXISTS", server.Log);
            Assert.Contains("nickname \"Bob\" -> registered Bob", server.Log);
            Assert.Contains("Return to where you were last time?", output);
        }
    }

    // Registration errors: a non-ASCII name is refused by the client and asked again; an empty one becomes "Johny".
    [Fact]
    public void RegistrationNameErrors()
    {
        using (var server = new Processes.Server("ask-nickname"))
        {
            var output = Run(Processes.NewFolder(), Address, "click Play", "wait 2",
                "type Input Ёжик", "wait 0.5", "show", "click OkButton", "wait 0.5", "show", "type Input", "wait 2");
            // The prompt is searched only after the refusal message, so the test proves the prompt
            // came back after it; a position of 0 or -1 both fail.
            var refused = output.IndexOf("[TextLabel] Please use English letters, digits and signs only.");
            Assert.True(refused > 0, output);
            Assert.Contains("[Label] Your name", output.Substring(refused));
            Assert.DoesNotContain("Ёжик", server.Log);
            // "type Input" with no text submits an empty name, which reaches the server as
            // "Johny".
            Assert.Contains("nickname \"Johny\" -> registered Johny", server.Log);
        }
    }

    // Optional update: Download opens the store and play goes on.
    [Fact]
    public void OptionalUpdateOffersTheDownloadThenPlays()
    {
        using (var server = new Processes.Server("update"))
        {
            var output = Run(Processes.NewFolder(), Address, "click Play", "wait 2", "show",
                "click OkButton", "wait 2", "show");
            Assert.Contains("[TextLabel] A new version of the game is available. Download it now?", output);
            Assert.Contains("Application.OpenURL: market://details?id=com.example.planetofcubes", output);
            Assert.Contains("Return to where you were last time?", output);
        }
    }

    // Critical update: Download opens the store and the menu comes back.
    [Fact]
    public void CriticalUpdateOffersTheDownloadThenReturnsToTheMenu()
    {
        using (var server = new Processes.Server("critical-update"))
        {
            var output = Run(Processes.NewFolder(), Address, "click Play", "wait 2", "show",
                "click OkButton", "wait 1", "show");
            // The Play label is searched only from this message on, so it must have reappeared
            // after the critical notice, and no REGISTER_ACTION in the log shows that login
            // stopped before registration.
            var message = output.IndexOf("[TextLabel] This version of the game is no longer supported.");
            Assert.True(message > 0, output);
            Assert.Contains("Application.OpenURL: market://details?id=com.example.planetofcubes", output);
            Assert.Contains("[PlayLabel] Play", output.Substring(message));
            Assert.DoesNotContain("REGISTER_ACTION", server.Log);
        }
    }

    // The tenth game asks for a review; "Review now" opens the store and sets Rated; the Rate button opens it too.
    [Fact]
    public void RateDialogReviewNowAndRateButton()
    {
        // With nine games already counted, the one Play click makes the tenth game, which triggers
        // the rate dialog.
        var folder = FolderWithPrefs("\"GamesStarted\": \"i:9\", \"BuildNumber\": \"i:4\"");
        // RateUs opens the review page once before Play, and OkButton in the dialog opens it
        // again, so the count expected is 2.
        var output = Run(folder, "click RateUs", "click Play", "wait 1", "show", "click OkButton", "wait 1");
        Assert.Contains("[Label] Rate the game", output);
        Assert.Equal(2, Processes.CountOf(output, "Application.OpenURL: market://details?id=com.example.planetofcubes&reviewId=0"));
        Assert.Contains("\"Rated\": \"i:1\"", Prefs(folder));
    }

    // "Later" asks again after 20 games.
    [Fact]
    public void RateDialogLaterSetsThePeriodTo20()
    {
        var folder = FolderWithPrefs("\"GamesStarted\": \"i:9\", \"BuildNumber\": \"i:4\"");
        // CancelButton is the dialog's "Later": it must open no review page and leave Rated unset.
        var output = Run(folder, "click Play", "wait 1", "click CancelButton", "wait 1");
        Assert.DoesNotContain("reviewId", output);
        Assert.Contains("\"RateUsPeriod\": \"i:20\"", Prefs(folder));
        Assert.DoesNotContain("\"Rated\": \"i:1\"", Prefs(folder));
    }

    [Fact]
    public void MoreGamesAndTheHelpLinksOpenTheirPages()
    {
        // More opens one page and the eight links under Help open eight more, nine in all, while
        // Help itself opens none; Back and then Escape each return to the menu, so the two shows
        // print the Play label twice.
        var output = Run(Processes.NewFolder(), "click More", "click Help", "click Wiki", "click Forum",
            "click Videos", "click WebSite", "click Updates", "click Facebook", "click Twitter", "click Support",
            "click Back", "show", "click Help", "key Escape", "show");
        Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/developer?id=ExampleDeveloper", output);
        Assert.Equal(9, Processes.CountOf(output, "Application.OpenURL: "));
        Assert.Equal(2, Processes.CountOf(output, "[PlayLabel] Play"));
        Assert.DoesNotContain("no such object", output);
    }

    [Fact]
    public void LanguageListRelabelsTheMenu()
    {
        // The English label is searched after the Russian one, so the menu must relabel back, not
        // just show English from the start.
        var output = Run(Processes.NewFolder(), "type Language Russian", "show", "type Language English", "show");
        var russian = output.IndexOf("[OptionsLabel] Настройки");
        Assert.True(russian > 0, output);
        Assert.Contains("[PlayLabel] Играть", output);
        Assert.Contains("[OptionsLabel] Options", output.Substring(russian));
    }

    // Quitting: No returns to the menu, Yes quits (the command after it is never read).
    [Fact]
    public void EscapeAsksBeforeQuitting()
    {
        // Three shows are typed, but Yes ends the process before the last one is read, so only two
        // "> show" echoes appear.
        var output = Run(Processes.NewFolder(), "key Escape", "show", "click CancelButton", "show",
            "key Escape", "click OkButton", "wait 1", "show");
        Assert.Contains("[Label] Do you want to exit?", output);
        Assert.Contains("[PlayLabel] Play", output);
        Assert.Equal(2, Processes.CountOf(output, "> show"));
    }

    // Escape while the question shows answers No.
    [Fact]
    public void EscapeAgainClosesTheQuitQuestion()
    {
        var output = Run(Processes.NewFolder(), "key Escape", "key Escape", "wait 0.3", "show");
        // Only the text from the single show on is checked, so the question that the first Escape
        // raised earlier does not count.
        var shown = output.Substring(output.IndexOf("> show"));
        Assert.DoesNotContain("Do you want to exit?", shown);
        Assert.Contains("[PlayLabel] Play", shown);
    }

    // The new name goes to the server, is saved and shown; the same or a blank name sends nothing,
    // and a new name typed after the same name is sent once.
    [Fact]
    public void ChangeNicknameSavesAndShowsIt()
    {
        using (var server = new Processes.Server())
        {
            var folder = Processes.NewFolder();
            // Bob is sent once; typing Bob again and then three spaces must send nothing, which
            // leaves the count at 1.
            var output = Run(folder, Address, "click Options", "wait 0.5", "click Username",
                "type Input Bob", "wait 2", "show", "click Username", "type Input Bob", "click Username", "type Input   ", "wait 1");
            Assert.Contains("CHANGE_NICKNAME_ACTION \"Bob\" -> changed", server.Log);
            Assert.Contains("[UsernameValue] Bob", output);
            Assert.Contains("\"PlayerName\": \"s:Bob\"", Prefs(folder));
            Assert.Equal(1, Processes.CountOf(server.Log, "CHANGE_NICKNAME_ACTION"));
            // The same folder now holds PlayerName Bob, so the repeated Bob sends nothing and Carl
            // is the only new send, raising the server's count to 2.
            Run(folder, Address, "click Options", "wait 0.5", "click Username", "type Input Bob",
                "click Username", "type Input Carl", "wait 2");
            Assert.Contains("CHANGE_NICKNAME_ACTION \"Carl\" -> changed", server.Log);
            Assert.Equal(2, Processes.CountOf(server.Log, "CHANGE_NICKNAME_ACTION"));
        }
    }

    // Nickname errors: non-ASCII (client) → EnglishOnly; taken or invalid (server) → their messages and the prompt again.
    [Fact]
    public void ChangeNicknameErrors()
    {
        using (var server = new Processes.Server())
        {
            // A first account in another folder takes the name Bob, so the second account's Bob is
            // refused as NICKNAME_EXISTS.
            Run(Processes.NewFolder(), Address, "click Options", "wait 0.5", "click Username", "type Input Bob", "wait 2");
            // The sequence covers three failures in order: a non-ASCII name, the taken Bob, then
            // "ab", which is too short; OkButton after each message leads back to the prompt.
            var output = Run(Processes.NewFolder(), Address, "click Options", "wait 0.5",
                "click Username", "type Input Ёжик", "wait 0.5", "show", "click OkButton",
                "click Username", "type Input Bob", "wait 2", "show", "click OkButton", "wait 0.5", "show",
                "type Input ab", "wait 2", "show", "click OkButton", "wait 0.5", "show");
            Assert.Contains("[TextLabel] Please use English letters, digits and signs only.", output);
            Assert.DoesNotContain("Ёжик", server.Log);
            Assert.Contains("\"Bob\" -> failed NICKNAME_EXISTS", server.Log);
            Assert.Contains("\"ab\" -> failed INVALID_NICKNAME", server.Log);
            var taken = output.IndexOf("[TextLabel] This name is already taken.");
            var invalid = output.IndexOf("[TextLabel] The name must be 3 to 16 characters long.");
            // The taken message must come before the invalid one, and a Username prompt must
            // appear between them and after the last, so each error returns to the prompt.
            Assert.True(taken > 0 && invalid > taken, output);
            Assert.Contains("[Label] Username", output.Substring(taken, invalid - taken));
            Assert.Contains("[Label] Username", output.Substring(invalid));
        }
    }

    // The chosen skin is stored and sent at the next login.
    [Fact]
    public void ChosenSkinIsStoredAndSentAtLogin()
    {
        using (var server = new Processes.Server())
        {
            var folder = Processes.NewFolder();
            // "click 0005" picks skin 5, and Play logs in, which sends the stored skin.
            var output = Run(folder, Address, "click Options", "wait 0.5", "click Skin", "show",
                "click 0005", "click Back", "click Play", "wait 2");
            Assert.Contains("[SkinName] Queen", output);
            Assert.Contains("CHANGE_SKIN_ACTION 5 -> changed", server.Log);
            Assert.Contains("\"Skin\": \"i:5\"", Prefs(folder));
        }
    }

    // A refused skin reverts to the server's.
    [Fact]
    public void RefusedSkinReverts()
    {
        using (var server = new Processes.Server("refuse-skin"))
        {
            var folder = Processes.NewFolder();
            // Under "refuse-skin" the server rejects skin 5, and the stored Skin must fall back to
            // 0.
            Run(folder, Address, "click Options", "wait 0.5", "click Skin", "click 0005", "click Back",
                "click Play", "wait 2");
            Assert.Contains("CHANGE_SKIN_ACTION 5 -> failed", server.Log);
            Assert.Contains("\"Skin\": \"i:0\"", Prefs(folder));
        }
    }

    // The options' toggles and sliders write PlayerPrefs.
    [Fact]
    public void SettingsWritePlayerPrefs()
    {
        var folder = Processes.NewFolder();
        // Sound and AutoJump toggles are expected to end at f:0 and i:0, InvertYAxis and
        // LeftHanded at i:1; the radius slider set to 0.2 is stored as ChunkLoadRadius i:2, while
        // EnableSkies and DarkAreaBrightness are checked only for being present.
        var output = Run(folder, "click Options", "wait 0.5", "click Graphics", "click Sound",
            "click EnableClouds", "type ChunkLoadRadiusValue 0.2", "type DarkAreaBrightnessValue 1", "click Controls",
            "click InvertYAxis", "click LeftHanded", "click AutoJump", "show", "click Back", "show");
        var prefs = Prefs(folder);
        foreach (var pref in new[] { "\"SoundValue\": \"f:0\"", "\"ChunkLoadRadius\": \"i:2\"", "\"InvertYAxis\": \"i:1\"",
                                     "\"LeftHandedMode\": \"i:1\"", "\"Autojump\": \"i:0\"", "\"EnableSkies\"", "\"DarkAreaBrightness\"" })
            Assert.Contains(pref, prefs);
        Assert.Contains("[InvertYAxisValue] On", output);
        Assert.Contains("[PlayLabel] Play", output);
    }

    // The next-tip icon shows another tip; cancelling the load leaves the map, logs out and returns to the menu.
    [Fact]
    public void LoadingScreenTipsAndCancel()
    {
        using (var server = new Processes.Server())
        {
            // OkButton answers the restore-position question, which leads into the loading screen
            // where the tips show.
            var output = Run(Processes.NewFolder(), Address, "click Play", "wait 2", "click OkButton",
                "wait 0.5", "show", "click NextTip", "show", "click CancelLoading", "wait 2", "show");
            Assert.Contains("[Tip] Hold your finger on a block to dig it.", output);
            Assert.Contains("[Tip] Tap a block to place the block you hold next to it.", output);
            Assert.Contains("LEAVE_MAP_ACTION", server.Log);
            Assert.Contains("LOGOUT_ACTION", server.Log);
            // Only output after the cancel click's echo counts, so the menu must come back after
            // the load is cancelled.
            Assert.Contains("[PlayLabel] Play", output.Substring(output.IndexOf("> click CancelLoading")));
        }
    }
}
