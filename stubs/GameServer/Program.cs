// Stand-in for the game's server, written for this project (the real server is not rebuilt).
// The console entry: `GameServer [port]` (default 8080) serves on 127.0.0.1 until Ctrl+C.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8080;
            if (args.Length > 0 && !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: GameServer [port]");
                return 2;
            }
            using (Server server = Server.Start(port))
            {
                server.Log = Console.Out;
                Console.WriteLine("game server stand-in listening on " + server.BaseUrl);
                ManualResetEventSlim done = new ManualResetEventSlim(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
                done.Wait();
            }
            return 0;
        }
    }
}
