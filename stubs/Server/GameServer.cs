// Stand-in for the game's backend (not available here): an HTTP server on 127.0.0.1 with in-memory state that answers the boot config, the asset manifest and the asset files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text.Json;
using System.Threading.Tasks;

namespace Server
{
    /// <summary>
    /// What the server holds; tests may read and seed it.
    /// </summary>
    public sealed partial class State
    {
        /// <summary>When set, the boot config carries a game_over section.</summary>
        public GameOver GameOver;

        /// <summary>When true, GET /boot answers 500.</summary>
        public bool BootBroken;

        /// <summary>When true, GET /manifest.json answers 500.</summary>
        public bool AssetsBroken;

        /// <summary>When true, the asset files answer 500.</summary>
        public bool AssetFilesBroken;
    }

    public sealed class GameOver
    {
        public string Title = "";
        public string Text = "";
        public string Url = "";
        public string ButtonText = "";
    }

    public sealed partial class GameServer : IDisposable
    {
        private sealed class Reply
        {
            public int Status;
            public string Type;
            public byte[] Body;
        }

        private readonly HttpListener listener;
        private readonly bool log;
        // Routes keyed "METHOD /path"; later API messages add entries here.
        private readonly Dictionary<string, Func<HttpListenerRequest, Reply>> routes;
        // Asset files by their path under Data/ ("babel/en.json"), and their versions.
        private readonly Dictionary<string, byte[]> assets = new Dictionary<string, byte[]>();
        private readonly Dictionary<string, string> versions = new Dictionary<string, string>();

        public State State { get; } = new State();
        public int Port { get; }
        public string Url => "http://127.0.0.1:" + Port + "/";

        private GameServer(HttpListener listener, int port, bool log)
        {
            this.listener = listener;
            Port = port;
            this.log = log;
            routes = new Dictionary<string, Func<HttpListenerRequest, Reply>>
            {
                { "GET /boot", Boot },
                { "GET /manifest.json", Manifest },
                { "POST /api/init", Init },
                { "POST /api/poll", Poll },
            };
            var data = Path.Combine(Path.GetDirectoryName(typeof(GameServer).Assembly.Location), "Data");
            foreach (var file in Directory.GetFiles(data, "*", SearchOption.AllDirectories))
            {
                var name = Path.GetRelativePath(data, file).Replace('\\', '/');
                assets[name] = File.ReadAllBytes(file);
                versions[name] = Convert.ToHexString(SHA256.HashData(assets[name])).Substring(0, 8).ToLowerInvariant();
            }
            AccountHandlers();
            SwapHandlers();
            StackHandlers();
            OpenPackHandlers();
            ScannerHandlers();
            DashboardHandlers();
            ChallengeHandlers();
            CodeHandlers();
            AlbumHandlers();
        }

        /// <summary>Starts listening on 127.0.0.1 (port 0: a free port) and returns.</summary>
        public static GameServer Start(int port = 0)
        {
            return Start(port, false);
        }

        internal static GameServer Start(int port, bool log)
        {
            for (var attempt = 0; ; attempt++)
            {
                var p = port != 0 ? port : FreePort();
                var listener = new HttpListener();
                listener.Prefixes.Add("http://127.0.0.1:" + p + "/");
                try
                {
                    listener.Start();
                }
                catch (HttpListenerException)
                {
                    // A free port may be taken between the probe and the bind; try another.
                    listener.Close();
                    if (port != 0 || attempt >= 5)
                    {
                        throw;
                    }
                    continue;
                }
                var server = new GameServer(listener, p, log);
                Task.Run(server.Serve);
                return server;
            }
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Stop()
        {
            listener.Close();
        }

        public void Dispose()
        {
            Stop();
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath;
            Reply reply;
            try
            {
                lock (State)
                {
                    reply = Route(request, path);
                }
            }
            catch (Exception e)
            {
                reply = Json(500, new Dictionary<string, object> { { "error", e.Message } });
            }
            if (log)
            {
                Console.WriteLine(request.HttpMethod + " " + path + " " + reply.Status);
            }
            try
            {
                var response = context.Response;
                response.StatusCode = reply.Status;
                response.ContentType = reply.Type;
                response.ContentLength64 = reply.Body.Length;
                response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
                response.Close();
            }
            catch (Exception)
            {
                // The client went away; nothing to do.
            }
        }

        private Reply Route(HttpListenerRequest request, string path)
        {
            Func<HttpListenerRequest, Reply> handler;
            if (routes.TryGetValue(request.HttpMethod + " " + path, out handler))
            {
                return handler(request);
            }
            if (request.HttpMethod == "POST" && path.StartsWith("/api/mobile/"))
            {
                return Mobile(request, path.Substring(12));
            }
            if (request.HttpMethod == "GET" && path.StartsWith("/assets/") && assets.ContainsKey(path.Substring(8)))
            {
                if (State.AssetFilesBroken)
                {
                    return Json(500, new Dictionary<string, object> { { "error", "assets unavailable" } });
                }
                var name = path.Substring(8);
                var type = name.EndsWith(".json") ? "application/json" : "application/octet-stream";
                return new Reply { Status = 200, Type = type, Body = assets[name] };
            }
            return Json(404, new Dictionary<string, object> { { "error", "not found" }, { "path", path } });
        }

        private Reply Boot(HttpListenerRequest request)
        {
            if (State.BootBroken)
            {
                return Json(500, new Dictionary<string, object> { { "error", "boot config unavailable" } });
            }
            var config = new Dictionary<string, object>
            {
                { "api", new Dictionary<string, object> { { "endpoint", Url + "api/" } } },
                { "assets", new Dictionary<string, object> { { "host", "/assets/" }, { "manifest", "/manifest.json" } } },
                { "locales", new Dictionary<string, object> { { "available", new[] { "en" } } } },
                { "features", new Dictionary<string, object> { { "qr_code", true }, { "enter_code", true }, { "enter_code_hint", true } } },
            };
            var over = State.GameOver;
            if (over != null)
            {
                config["game_over"] = new Dictionary<string, object>
                {
                    { "title", over.Title }, { "text", over.Text }, { "url", over.Url }, { "button_text", over.ButtonText },
                };
            }
            return Json(200, config);
        }

        private Reply Manifest(HttpListenerRequest request)
        {
            if (State.AssetsBroken)
            {
                return Json(500, new Dictionary<string, object> { { "error", "assets unavailable" } });
            }
            var files = versions.OrderBy(v => v.Key).ToDictionary(v => v.Key, v => (object)v.Value);
            return Json(200, new Dictionary<string, object> { { "files", files } });
        }

        private static Reply Json(int status, object value)
        {
            return new Reply { Status = status, Type = "application/json", Body = JsonSerializer.SerializeToUtf8Bytes(value) };
        }
    }
}
