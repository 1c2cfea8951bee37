// Stand-in for the game's backend (not available here): the objects the scanner knows in each scan context.
using System.Collections.Generic;

namespace Server
{
    public sealed partial class State
    {
        /// <summary>The object uids (Vuforia target names) known in each scan context.</summary>
        public readonly Dictionary<string, string[]> ScanObjects = new Dictionary<string, string[]>
        {
            { "local_stickers", new[] { "sticker_01", "sticker_02" } },
            { "coke_cans", new[] { "can_classic", "can_zero" } },
            { "coke_products", new[] { "bottle" } },
            { "eldalix_covers", new[] { "cover" } },
        };
    }

    public sealed partial class GameServer
    {
        private void ScannerHandlers()
        {
            // {object_uid, context} → the same back when the object is known in that context; else the refusal.
            Handlers["scan_object"] = (session, data) =>
            {
                string uid = (string)data["object_uid"], context = (string)data["context"] ?? "";
                string[] known;
                if (!State.ScanObjects.TryGetValue(context, out known) || System.Array.IndexOf(known, uid) < 0) return Error("scan_object.unknown");
                return new Dictionary<string, object> { { "object_uid", uid }, { "context", context } };
            };
        }
    }
}
