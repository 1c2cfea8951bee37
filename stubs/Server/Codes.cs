// Stand-in for the game's backend (not available here): codes that unlock packs, each once.
using System.Collections.Generic;

namespace Server
{
    public sealed partial class State
    {
        /// <summary>Codes and the packs each unlocks; a redeemed code goes into UsedCodes.</summary>
        public readonly Dictionary<string, int> Codes = new Dictionary<string, int> { { "PACKS3", 3 }, { "PACK1", 1 } };
        public readonly HashSet<string> UsedCodes = new HashSet<string>();
    }

    public sealed partial class GameServer
    {
        private void CodeHandlers()
        {
            // {code} → {code}, with the packs pushed as received_packs; or the reason it is refused.
            Handlers["unlock_pack"] = (session, data) =>
            {
                var code = (string)data["code"] ?? "";
                int amount;
                if (State.UsedCodes.Contains(code)) return Error("unlock_pack.used");
                if (!State.Codes.TryGetValue(code, out amount)) return Error("unlock_pack.unknown");
                State.UsedCodes.Add(code);
                State.CollectionOf(AccountOf(session)).Packs += amount;
                session.Push("received_packs", new Dictionary<string, object> { { "amount", amount }, { "from_entered_code", true }, { "was_premium_code", false } });
                return new Dictionary<string, object> { { "code", code } };
            };
        }
    }
}
