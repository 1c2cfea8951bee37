// Stand-in for the game's backend (not available here): swaps other collectors made with a user, each executed once, with a fan sticker after every few swaps.
using System.Collections.Generic;
using System.Linq;

namespace Server
{
    /// <summary>A swap made with the user To: To gives Given off the swap stack and gets Received.</summary>
    public sealed class ReceivedSwap
    {
        public string Uid = System.Guid.NewGuid().ToString("N");
        public string To = "alice", From = "bob";
        public List<long> Given = new List<long> { 2 };
        public List<long> Received = new List<long> { 10 };
    }

    public sealed partial class State
    {
        public readonly List<ReceivedSwap> ReceivedSwaps = new List<ReceivedSwap> { new ReceivedSwap() };
        /// <summary>The game config's fansticker.after_num_swaps: every that many swaps earn FanSticker.</summary>
        public int SwapsPerBonus = 3;
        public long FanSticker = 12;
        /// <summary>Swaps executed by user name; alice's next one earns the bonus.</summary>
        public readonly Dictionary<string, int> SwapsDone = new Dictionary<string, int> { { "alice", 2 } };
    }

    public sealed partial class GameServer
    {
        private void SwapHandlers()
        {
            // {uid} → {bonuses, swaps_till_next_bonus}; the stacks change as the client changes them.
            Handlers["execute_swap"] = (session, data) =>
            {
                var account = AccountOf(session);
                var swap = SwapsOf(account).FirstOrDefault(s => s.Uid == (string)data["uid"]);
                if (swap == null) return Error("execute_swap.unavailable");
                var collection = State.CollectionOf(account);
                State.ReceivedSwaps.Remove(swap);
                swap.Given.ForEach(id => collection.Swap.Remove(id));
                collection.Temp.AddRange(swap.Received);
                int done;
                State.SwapsDone.TryGetValue(account.Name, out done);
                State.SwapsDone[account.Name] = ++done;
                var bonuses = new List<object>();
                if (done % State.SwapsPerBonus == 0)
                {
                    collection.Temp.Add(State.FanSticker);
                    bonuses.Add(new Dictionary<string, object> { { "type", "fansticker" }, { "sticker_ids", new[] { State.FanSticker } } });
                }
                return new Dictionary<string, object> { { "bonuses", bonuses }, { "swaps_till_next_bonus", State.SwapsPerBonus - done % State.SwapsPerBonus } };
            };
        }

        /// <summary>The swaps waiting for the user whose given stickers are still on the swap stack.</summary>
        private IEnumerable<ReceivedSwap> SwapsOf(Account account)
        {
            var swap = State.CollectionOf(account).Swap;
            return State.ReceivedSwaps.Where(s => s.To == account.Name && s.Given.All(swap.Contains));
        }

        private object ReceivedSwaps(Account account)
        {
            return new Dictionary<string, object>
            {
                { "swaps", SwapsOf(account).Select(s => new Dictionary<string, object>
                {
                    { "uid", s.Uid }, { "given", s.Given }, { "received", s.Received },
                    { "myself", UserInfo(account) }, { "trading_partner", new Dictionary<string, object> { { "label", s.From } } },
                }).ToList() },
            };
        }
    }
}
