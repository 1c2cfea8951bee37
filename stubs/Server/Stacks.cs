// Stand-in for the game's backend (not available here): moves of stickers from a stack to the other stack or into the album.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Server
{
    public sealed partial class GameServer
    {
        private void StackHandlers()
        {
            // {from, to: {temp|swap: [ids]}} or {from, to: {album: [[id, position]…]}} → {}; refused unless the
            // from stack holds every sticker and, into the album, neither sticker nor position is glued yet.
            // A move into the album changes the user info, which is sent again.
            Handlers["move_stickers"] = (session, data) =>
            {
                var account = AccountOf(session);
                var collection = State.CollectionOf(account);
                var from = StackOf(collection, (string)data["from"]);
                var to = ((JsonObject)data["to"]).First();
                var album = to.Key == "album";
                var moves = ((JsonArray)to.Value).ToList();
                var ids = moves.Select(m => album ? (long)m[0] : (long)m).ToList();
                var left = from == null ? null : new List<long>(from);
                if (left == null || (!album && StackOf(collection, to.Key) == null) || !ids.All(left.Remove)
                    || (album && moves.Any(m => collection.Album.Any(g => g[0] == (long)m[0] || g[1] == (long)m[1]))))
                {
                    return Error("move_stickers.impossible");
                }
                ids.ForEach(id => from.Remove(id));
                if (album)
                {
                    collection.Album.AddRange(moves.Select(m => new[] { (long)m[0], (long)m[1] }));
                    session.Push("own_user_info", UserInfo(account));
                }
                else StackOf(collection, to.Key).AddRange(ids);
                return new Dictionary<string, object>();
            };
        }

        private static List<long> StackOf(Collection collection, string name)
        {
            return name == "temp" ? collection.Temp : name == "swap" ? collection.Swap : null;
        }
    }
}
