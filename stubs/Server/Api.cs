// Stand-in for the game's backend (not available here): the API transport, i.e. sessions, polling and the mobile REST calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;

namespace Server
{
    /// <summary>A client connection opened by init, with the messages waiting for its next poll.</summary>
    public sealed class Session
    {
        public string Id;
        public string Token;
        public readonly List<Dictionary<string, object>> Outbox = new List<Dictionary<string, object>>();

        public void Push(string action, object data)
        {
            Outbox.Add(new Dictionary<string, object> { { "action", action }, { "data", data } });
        }
    }

    public sealed partial class GameServer
    {
        private const int PollSeconds = 2;
        private readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();

        /// <summary>
        /// Client messages by name. A handler's result is the answer: queued back under the same
        /// name for a polled message (unless null), the body of a mobile call. A handler may also
        /// push messages to the session.
        /// </summary>
        public Dictionary<string, Func<Session, JsonObject, object>> Handlers { get; } = new Dictionary<string, Func<Session, JsonObject, object>>();

        /// <summary>Queues a message for the sessions whose id or token is given.</summary>
        public void Push(string sessionOrToken, string action, object data)
        {
            lock (State)
            {
                foreach (var session in sessions.Values)
                {
                    if (session.Id == sessionOrToken || session.Token == sessionOrToken)
                    {
                        session.Push(action, data);
                    }
                }
            }
        }

        /// <summary>{"token"} → {"session", "poll_interval", "messages"}; an "init" handler may answer too.</summary>
        private Reply Init(HttpListenerRequest request)
        {
            var body = Body(request);
            var session = new Session { Id = Guid.NewGuid().ToString("N"), Token = (string)body["token"] };
            sessions[session.Id] = session;
            if (Handlers.ContainsKey("init"))
            {
                Handle(session, "init", body);
            }
            return Json(200, new Dictionary<string, object> { { "session", session.Id }, { "poll_interval", PollSeconds }, { "messages", Drain(session) } });
        }

        /// <summary>{"session", "messages"} → {"poll_interval", "messages"}: the answers and everything queued.</summary>
        private Reply Poll(HttpListenerRequest request)
        {
            var body = Body(request);
            Session session;
            if (!sessions.TryGetValue((string)body["session"] ?? "", out session))
            {
                return Json(401, new Dictionary<string, object> { { "error", "unknown session" } });
            }
            foreach (var message in (JsonArray)body["messages"] ?? new JsonArray())
            {
                Handle(session, (string)message["action"], message["data"] as JsonObject);
            }
            return Json(200, new Dictionary<string, object> { { "poll_interval", PollSeconds }, { "messages", Drain(session) } });
        }

        /// <summary>POST /api/mobile/NAME with the session, if any, in X-Session: the handler's answer.</summary>
        private Reply Mobile(HttpListenerRequest request, string name)
        {
            Func<Session, JsonObject, object> handler;
            if (!Handlers.TryGetValue(name, out handler))
            {
                return Json(404, Unknown(name));
            }
            // A call before init, such as the login, has a session of its own.
            Session session;
            if (!sessions.TryGetValue(request.Headers["X-Session"] ?? "", out session))
            {
                session = new Session();
            }
            return Json(200, handler(session, Body(request)) ?? new Dictionary<string, object>());
        }

        private void Handle(Session session, string name, JsonObject data)
        {
            Func<Session, JsonObject, object> handler;
            var reply = Handlers.TryGetValue(name, out handler) ? handler(session, data ?? new JsonObject()) : Unknown(name);
            if (reply != null)
            {
                session.Push(name, reply);
            }
        }

        private static Dictionary<string, object> Unknown(string name)
        {
            return new Dictionary<string, object> { { "error", "unknown message " + name } };
        }

        private static List<Dictionary<string, object>> Drain(Session session)
        {
            var messages = new List<Dictionary<string, object>>(session.Outbox);
            session.Outbox.Clear();
            return messages;
        }

        private static JsonObject Body(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                var text = reader.ReadToEnd();
                return (text.Length == 0 ? null : JsonNode.Parse(text) as JsonObject) ?? new JsonObject();
            }
        }
    }
}
