// Stand-in for the game's backend (not available here): runs the GameServer as a program until Ctrl+C, SIGTERM or stdin closes.
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

namespace Server
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var port = 0;
            var at = Array.IndexOf(args, "--port");
            if (at >= 0 && (at + 1 >= args.Length || !int.TryParse(args[at + 1], out port)))
            {
                Console.Error.WriteLine("usage: Server [--port PORT]");
                return 2;
            }
            var quit = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
            using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; quit.Set(); }))
            using (var server = GameServer.Start(port, true))
            {
                Console.WriteLine("listening on " + server.Url);
                Console.Out.Flush();
                new Thread(() => WatchInput(quit)) { IsBackground = true }.Start();
                quit.Wait();
            }
            return 0;
        }

        /// <summary>
        /// Quits when stdin closes, unless it was closed from the start (no stdin, as in CI).
        /// </summary>
        private static void WatchInput(ManualResetEventSlim quit)
        {
            var clock = Stopwatch.StartNew();
            while (Console.In.ReadLine() != null)
            {
            }
            if (clock.ElapsedMilliseconds > 1000)
            {
                quit.Set();
            }
        }
    }
}
