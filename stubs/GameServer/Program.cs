// Stand-in for the game's server (not the real server): listens on 127.0.0.1 (port 25565 unless
// given) and serves each connection on its own thread.
// Start: dotnet run --project stubs/GameServer [port] [update | critical-update] [ask-nickname] [refuse-skin]
//   update: set-up says an update is available; critical-update: set-up fails (the client's
//   version is no longer served); ask-nickname: a registration without a nickname is answered
//   NICKNAME_EXISTS, so the client asks the player for one; refuse-skin: every skin change fails.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    internal static class Program
    {
        private static readonly object LogLock = new object();

        public static void Log(string line)
        {
            lock (LogLock)
            {
                Console.Out.WriteLine(line);
                Console.Out.Flush();
            }
        }

        private static int Main(string[] args)
        {
            int port = 25565;
            foreach (var arg in args)
            {
                if (arg == "update") World.Settings.is_update_needed = true;
                else if (arg == "critical-update") World.CriticalUpdate = true;
                else if (arg == "ask-nickname") World.AskNickname = true;
                else if (arg == "refuse-skin") World.RefuseSkin = true;
                else if (!int.TryParse(arg, out port) || port < 1 || port > 65535)
                {
                    Console.Error.WriteLine("usage: GameServer [port] [update | critical-update] [ask-nickname] [refuse-skin]");
                    return 2;
                }
            }

            World.Load();
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Log("listening on 127.0.0.1:" + port);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                var session = new Session(client);
                new Thread(session.Run) { IsBackground = true, Name = "session " + session.Id }.Start();
            }
        }
    }
}
