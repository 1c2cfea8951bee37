// Stand-in for the game's backend (not available here): each user's packs, stacks, album and daily packs, the game config and the own user info.
using System;
using System.Collections.Generic;

namespace Server
{
    /// <summary>A user's packs and stickers; sticker ids may repeat on the stacks.</summary>
    public sealed class Collection
    {
        public int Packs = 3;
        public List<long> Temp = new List<long> { 1, 5, 9, 5 };
        public List<long> Swap = new List<long> { 2 };
        /// <summary>[sticker id, album position] pairs.</summary>
        public List<long[]> Album = new List<long[]>();
        /// <summary>When the next daily packs can be claimed.</summary>
        public DateTime DailyPacksAt = DateTime.MinValue;
    }

    public sealed partial class State
    {
        public int DailyPacks = 2;
        public TimeSpan DailyPacksEvery = TimeSpan.FromHours(24);
        /// <summary>The prizes link of the game config; no prizes when empty.</summary>
        public string PrizesUrl = "https://stickeralbum.example/prizes";
        public string[] ScanContexts = { "local_stickers", "coke_cans", "coke_products", "eldalix_covers" };
        public int AlbumStickers = 12;
        public readonly Dictionary<Account, Collection> Collections = new Dictionary<Account, Collection>();

        public Collection CollectionOf(Account account)
        {
            Collection collection;
            if (!Collections.TryGetValue(account, out collection)) Collections[account] = collection = new Collection();
            return collection;
        }
    }

    public sealed partial class GameServer
    {
        private void DashboardHandlers()
        {
            // On connect: the user info, the game config and the received swaps are pushed; the answer is the stacks, the album and the packs.
            Handlers["init"] = (session, data) =>
            {
                var account = AccountOf(session);
                if (account == null) return null;
                var collection = State.CollectionOf(account);
                session.Push("own_user_info", UserInfo(account));
                session.Push("game_config", GameConfig());
                session.Push("received_swaps", ReceivedSwaps(account));
                return new Dictionary<string, object> { { "temp", collection.Temp }, { "swap", collection.Swap }, { "album", collection.Album }, { "packs", collection.Packs } };
            };
            Handlers["game_config"] = (session, data) => GameConfig();
            Handlers["daily_packs_status"] = (session, data) => DailyPacksStatus(State.CollectionOf(AccountOf(session)));
            // The packs come as received_packs, then the new status.
            Handlers["receive_daily_packs"] = (session, data) =>
            {
                var collection = State.CollectionOf(AccountOf(session));
                if (collection.DailyPacksAt > DateTime.UtcNow) return Error("daily_packs.not_ready");
                collection.Packs += State.DailyPacks;
                collection.DailyPacksAt = DateTime.UtcNow + State.DailyPacksEvery;
                session.Push("received_packs", new Dictionary<string, object> { { "amount", State.DailyPacks } });
                session.Push("daily_packs_status", DailyPacksStatus(collection));
                return null;
            };
        }

        private static Dictionary<string, object> DailyPacksStatus(Collection collection)
        {
            var seconds = (long)Math.Ceiling((collection.DailyPacksAt - DateTime.UtcNow).TotalSeconds);
            return new Dictionary<string, object> { { "new_packs_in_sec", Math.Max(seconds, 0) }, { "has_new_packs_waiting", seconds <= 0 } };
        }

        private Dictionary<string, object> UserInfo(Account account)
        {
            var collected = State.CollectionOf(account).Album.Count;
            return new Dictionary<string, object>
            {
                { "uid", account.Name ?? account.Token }, { "label", account.Name ?? "Guest" }, { "guest", account.Guest },
                { "album_collected_stickers", collected }, { "album_total_stickers", State.AlbumStickers },
                { "album_completion_perc", collected * 100 / State.AlbumStickers },
            };
        }

        private Dictionary<string, object> GameConfig()
        {
            return new Dictionary<string, object>
            {
                { "link_prizes", new Dictionary<string, object> { { "payload", State.PrizesUrl } } },
                { "scan_contexts", State.ScanContexts },
                { "album_chapters", State.AlbumChapters },
                { "fansticker", new Dictionary<string, object> { { "after_num_swaps", State.SwapsPerBonus } } },
            };
        }
    }
}
