using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

// Runs the start and the game server stand-in as the README starts them, from their built
// assemblies, on 127.0.0.1 (the client's port is fixed, so these tests share one collection).
internal static class Processes
{
    // The main menu's way into the world: the server's address, Play, and the restore-position answer.
    public static readonly string[] Play = { "type ServerAddress 127.0.0.1", "click Play", "wait 3", "click OkButton" };

    private static readonly string Root = FindRoot();
    private static readonly string Configuration = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar)).Parent.Name;

    private static string FindRoot()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "Game.sln"))) dir = dir.Parent;
        return dir.FullName;
    }

    private static string Assembly(string project, string name)
    {
        return Path.Combine(Root, project, "bin", Configuration, "net10.0", name + ".dll");
    }

    public static string NewFolder()
    {
        var folder = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    private static Process Launch(string dll, string folder, string arguments = "")
    {
        var info = new ProcessStartInfo("dotnet", "\"" + dll + "\" " + arguments)
        {
            WorkingDirectory = folder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false
        };
        return Process.Start(info);
    }

    // The start in its working folder, fed the typed commands; what it printed once it ended.
    public static string RunStart(string folder, params string[] commands)
    {
        var start = new Start(folder, commands);
        start.Dispose();
        return start.Output;
    }

    // How many times the word stands in the text.
    public static int CountOf(string text, string word)
    {
        var count = 0;
        for (var i = text.IndexOf(word); i >= 0; i = text.IndexOf(word, i + word.Length)) count++;
        return count;
    }

    // The start in its working folder, running while the test types to it (two can play at once).
    public sealed class Start : IDisposable
    {
        private readonly Process _process;
        private readonly StringBuilder _output = new StringBuilder();

        public Start(string folder, params string[] commands)
        {
            _process = Launch(Assembly("Start", "Start"), folder);
            _process.OutputDataReceived += (s, e) => { lock (_output) _output.AppendLine(e.Data); };
            _process.ErrorDataReceived += (s, e) => { lock (_output) _output.AppendLine(e.Data); };
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
            Type(commands);
        }

        public string Output
        {
            get { lock (_output) return _output.ToString(); }
        }

        public void Type(params string[] commands)
        {
            foreach (var command in commands) _process.StandardInput.WriteLine(command);
        }

        // Whether text comes up in what it printed from `from` on within the time; it is shown
        // `show` every second meanwhile, so labels count as well as log lines.
        public bool Sees(string text, int seconds = 60, int from = 0)
        {
            for (var watch = Stopwatch.StartNew(); watch.Elapsed.TotalSeconds < seconds; Thread.Sleep(1000))
            {
                if (Output.IndexOf(text, from) >= 0) return true;
                Type("show");
            }
            return false;
        }

        public void Dispose()
        {
            _process.StandardInput.Close();
            if (!_process.WaitForExit(120000)) _process.Kill(true);
            _process.WaitForExit();
            _process.Dispose();
        }
    }

    // The game server stand-in, listening until disposed; Log is what it printed so far.
    public sealed class Server : IDisposable
    {
        private readonly Process _process;
        private readonly StringBuilder _log = new StringBuilder();

        public Server(string options = "") : this(NewFolder(), options)
        {
        }

        // Started in a folder that an earlier one used: a restart, with the accounts it kept there.
        public Server(string folder, string options)
        {
            _process = Launch(Assembly(Path.Combine("stubs", "GameServer"), "GameServer"), folder, options);
            var listening = new ManualResetEventSlim();
            _process.OutputDataReceived += (s, e) =>
            {
                lock (_log) _log.AppendLine(e.Data);
                if (e.Data != null && e.Data.StartsWith("listening")) listening.Set();
            };
            _process.BeginOutputReadLine();
            if (!listening.Wait(30000)) throw new TimeoutException("the game server stand-in did not start");
        }

        public string Log
        {
            get { lock (_log) return _log.ToString(); }
        }

        public void Dispose()
        {
            if (!_process.HasExited) _process.Kill(true);
            _process.WaitForExit();
            _process.Dispose();
        }
    }
}
