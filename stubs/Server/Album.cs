// Stand-in for the game's backend (not available here): the album's chapters and the check that a sticker glued into the album goes to its own place.
using System.Linq;
using System.Text.Json.Nodes;

namespace Server
{
    public sealed partial class State
    {
        /// <summary>The chapters of the album that the game config offers.</summary>
        public string[] AlbumChapters = { "intro", "rus", "ksa", "achievements" };
    }

    public sealed partial class GameServer
    {
        private void AlbumHandlers()
        {
            // A move into the album is refused when a sticker is not given its own place: its group's index in the
            // sticker config times 200 plus its slot (the only position, "fix", adds nothing). The move does the rest.
            var move = Handlers["move_stickers"];
            Handlers["move_stickers"] = (session, data) =>
            {
                var config = JsonNode.Parse(assets["config/config.json"]);
                var groups = config["groups"].AsArray().Select(g => (string)g["uid"]).ToList();
                var places = config["stickers"].AsArray().ToDictionary(s => (long)s["id"], s => groups.IndexOf((string)s["group_uid"]) * 200 + (long)s["pos_slot"]);
                var glued = data["to"]["album"] as JsonArray;
                return glued != null && glued.Any(m => places[(long)m[0]] != (long)m[1]) ? Error("move_stickers.wrong_place") : move(session, data);
            };
        }
    }
}
