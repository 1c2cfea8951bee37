/*
 * Keeps the last known sticker and achievement statuses for the items a view registers, and
 * forwards check-ins to the sticker and achievement controllers. Register and CheckIn add keys to
 * each cache's Active list. Refresh then asks both controllers for the statuses of all active
 * keys, and their StatusSignal answers replace the cached statuses and fire RefreshSignal. A
 * check-in result shows any error through Notifier and then calls Refresh, so statuses are re-read
 * after every check-in. The four handlers are set up in PostConstruct and attached or detached as
 * a group by Activate and Deactivate.
 */
using System;
using Models;
using Peldevio.Signals;
using Achievements.Models;
using Challenges.Models;

using Peldevio;
using Peldevio.I18n;
using Peldevio.Notifications;
using Peldevio.Collections;

using List = Peldevio.Collections.List<object>;
using Dictionary = Peldevio.Collections.Dictionary<object,object>;

namespace Challenges.Controllers {

    public class VirtualAlbumChallengeController : IVirtualAlbumChallengeController {

        /// <summary>
        /// Pairs a list of active keys with a lookup of their latest statuses. Clear drops only the
        /// statuses and keeps the keys, so the next refresh asks for the same keys; Reset drops
        /// both.
        /// </summary>
        private class StatusCache<T, TV> {

            public List<T> Active { get; private set; }

            private Dictionary<T, TV> cache = new Dictionary<T, TV>();

            public StatusCache() {
                Active = new List<T>();
            }

            public void Clear() {
                cache.Clear();
            }

            public void Reset() {
                Active.Clear();
                cache.Clear();
            }

            public void Cache(T key, TV val) {
                cache[key] = val;
            }

            /// <summary>
            /// Returns default(TV) for an unknown key, which is null for the status types used
            /// here, so callers see null until a status arrives.
            /// </summary>
            public TV Get(T key) {
                return cache.Has(key) ? cache[key] : default(TV);
            }

            /// <summary>
            /// Keeps Active free of duplicates: registering id 5 twice leaves one entry.
            /// </summary>
            public void RegisterActive(T key) {
                if (!Active.Contains(key)) {
                    Active.Add(key);
                }
            }
        }

        private Listeners listeners = new Listeners();

        private StatusCache<long, StickerStatus> stickerCache = new StatusCache<long, StickerStatus>();
        private StatusCache<string, AchievementStatus> achievementCache = new StatusCache<string, AchievementStatus>();

        public VirtualAlbumChallengeController() {}

        public Signal RefreshSignal { get; private set; }

        [Inject]
        public IStickerChallengeController StickerController { get; set; }

        [Inject]
        public IAchievementChallengeController AchievementController { get; set; }

        [Inject]
        public INotifier Notifier { get; set; }

        [PostConstruct]
        public void PostConstruct() {
            RefreshSignal = new Signal();

            // The four signal-handler pairs are gathered here, and Activate and Deactivate call
            // AddAll and RemoveAll on the whole set.
            listeners
                .Register<bool, Error>(StickerController.CheckInSignal, onStickerCheckIn)
                .Register<List<StickerStatus>>(StickerController.StatusSignal, onStickerStatus)
                .Register<bool, Error>(AchievementController.CheckInSignal, onAchievementCheckIn)
                .Register<List<AchievementStatus>>(AchievementController.StatusSignal, onAchievementStatus);
        }

        // -----------------------------------------------------------
        // IVirtualAlbumChallengeController methods:
        // -----------------------------------------------------------

        public void Reset() {
            stickerCache.Reset();
            achievementCache.Reset();
        }

        public void Activate() {
            listeners.AddAll();
        }

        public void Deactivate() {
            listeners.RemoveAll();
        }

        public void Register(Sticker sticker) {
            if (sticker != null) {
                stickerCache.RegisterActive(sticker.id);
            }
        }

        public void Register(Achievement achievement) {
            if (achievement != null) {
                achievementCache.RegisterActive(achievement.uid);
            }
        }

        public StickerStatus GetStatus(Sticker sticker) {
            // Returns null for a null sticker or for one without a status in the last response.
            return sticker != null ? stickerCache.Get(sticker.id) : null;
        }

        public AchievementStatus GetStatus(Achievement achievement) {
            return achievement != null ? achievementCache.Get(achievement.uid) : null;
        }

        public void Refresh() {
            // Empty key lists send no request, so a refresh with nothing registered fires no
            // RefreshSignal.
            if (!stickerCache.Active.IsEmpty) {
                StickerController.GetStatus(stickerCache.Active);
            }
            if (!achievementCache.Active.IsEmpty) {
                AchievementController.GetStatus(achievementCache.Active);
            }
        }

        public void CheckIn(Sticker sticker) {
            if (sticker == null) {
                return;
            }

            // Registering first makes the Refresh after the check-in result include this sticker.
            stickerCache.RegisterActive(sticker.id);
            StickerController.CheckIn(sticker.id);
        }

        public void CheckIn(Achievement achievement) {
            if (achievement == null) {
                return;
            }

            achievementCache.RegisterActive(achievement.uid);
            AchievementController.CheckIn(achievement.uid);
        }

        // -----------------------------------------------------------
        // Private methods:
        // -----------------------------------------------------------

        private void onStickerStatus(List<StickerStatus> states) {
            // Statuses missing from this response are dropped, so GetStatus returns null for them,
            // while their keys stay active.
            stickerCache.Clear();
            states.ForEach((state) => stickerCache.Cache(state.id, state));
            RefreshSignal.Dispatch();
        }

        private void onAchievementStatus(List<AchievementStatus> states) {
            achievementCache.Clear();
            states.ForEach((state) => achievementCache.Cache(state.uid, state));
            RefreshSignal.Dispatch();
        }

        /// <summary>
        /// The success flag is not read, so any result, failed or not, triggers a new status
        /// request.
        /// </summary>
        private void onStickerCheckIn(bool success, Error error) {
            if (error != null) {
                Notifier.ShowError(error);
            }
            Refresh();
        }

        private void onAchievementCheckIn(bool success, Error error) {
            if (error != null) {
                Notifier.ShowError(error);
            }
            Refresh();
        }
    }
}
