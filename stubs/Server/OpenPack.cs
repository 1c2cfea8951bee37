// Stand-in for the game's backend (not available here): opening a pack, whose stickers are drawn from the sticker set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Server
{
    public sealed partial class State
    {
        public int PackSize = 5;
        /// <summary>Draws the packs' stickers; seeded, so runs repeat.</summary>
        public Random PackDraw = new Random(1);
    }

    public sealed partial class GameServer
    {
        private void OpenPackHandlers()
        {
            // Takes one pack → {stickers, sticker_transactions}: the stickers, drawn from config/config.json, go on the temp stack.
            Handlers["open_pack"] = (session, data) =>
            {
                var collection = State.CollectionOf(AccountOf(session));
                if (collection.Packs == 0) return Error("open_pack.no_packs");
                var set = JsonNode.Parse(assets["config/config.json"])["stickers"].AsArray().Select(s => (long)s["id"]).ToList();
                var stickers = Enumerable.Range(0, State.PackSize).Select(i => set[State.PackDraw.Next(set.Count)]).ToList();
                collection.Packs--;
                collection.Temp.AddRange(stickers);
                var transaction = new Dictionary<string, object> { { "stack", "temp" }, { "remove", new long[0] }, { "add", stickers } };
                return new Dictionary<string, object> { { "stickers", stickers }, { "sticker_transactions", new[] { transaction } } };
            };
        }
    }
}
