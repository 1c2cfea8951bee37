/*
 * Runs the virtual album section. Init syncs the album controller, builds pages and bookmarks from
 * configuration, picks the starting bookmark from the payload, and hands the first two facing
 * pages and the group selector data to the view. Next, previous and jump requests become page
 * flips. Each flip updates currentPageA, currentPageB and currentBookmark, suspends until the view
 * reports the flip done, then refreshes challenge statuses. Selected slots are glued through the
 * controller and each glue is flushed. Closing flushes first and goes back only after a successful
 * flush.
 */
using System;

using Peldevio.Sections;
using Peldevio.Mediation;
using Models.VirtualAlbum;
using Peldevio.Signals;
using Controllers;
using Services;
using Scenes.Dashboard.Views.VirtualAlbum.Album;
using Peldevio.Suspending;
using Models.GroupSelector;
using Achievements.Controllers;
using Scenes.Dashboard.Services.VirtualAlbum;
using Utils.CameraHelper;
using Challenges.Controllers;
using Models;

namespace Scenes.Dashboard.Views.VirtualAlbum
{
    public class VirtualAlbumMediator : SectionMediator
    {
        [Inject]
        public VirtualAlbumView View { get; set; }
        [Inject]
        public SelectSlotSignal SelectSlotSignal { get; set; }
        [Inject]
        public Peldevio.Suspending.ISuspender Suspender { get; set; }
        [Inject]
        public Peldevio.Notifications.INotifier Notifier { get; set; }
        [Inject]
        public IGameConfigController ConfigController { get; set; }
        [Inject]
        public IVirtualAlbumController VirtualAlbumController { get; set; }
        [Inject]
        public IVirtualAlbumChallengeController VirtualAlbumChallengeController { get; set; }
        [Inject]
        public IStickerRepository StickerRepo { get; set; }
        [Inject]
        public IPageContentHelper PageContentHelper { get; set; }
        [Inject]
        public IAchievementController AchievementController { get; set; }
        [Inject]
        public IStackController StackController { get; set; }

        /// <summary>
        /// Static, so it is shared by every instance; once a jump clears it, hints stay off for the
        /// rest of the process.
        /// </summary>
        private static bool _hintsAllowed = true;
        private AlbumWithPages albumWithPages;
        private VirtualAlbumPayload payload;
        private GroupSelectorPayload groupSelectorPayload;
        /// <summary>
        /// Shared with the group selector payload and updated in place after each glue, so the
        /// selector reads the glueable stickers as of the latest glue.
        /// </summary>
        private readonly StickerListCalculator groupSelectorCalculator = new StickerListCalculator();
        private Bookmark currentBookmark;
        private Page currentPageA;
        private Page currentPageB;
        /// <summary>
        /// Action to run once after the next successful flush. While it is null, a successful flush
        /// just refreshes challenge statuses; a failed flush clears it.
        /// </summary>
        private Action customAfterFlush;

        public override ISectionView SectionView
        {
            get { return View; }
        }

        protected override void Init(object data)
        {
            // Missing or wrongly typed data becomes an empty payload, which has no bookmark, so
            // the album opens at the first bookmark.
            payload = data as VirtualAlbumPayload ?? new VirtualAlbumPayload();

            VirtualAlbumController.Sync();
            VirtualAlbumChallengeController.Reset();
            // Order matters: setBookmark needs the pages and bookmarks built here, and
            // setGroupSelectorPayload reads currentBookmark.
            prepareAlbum();
            setBookmark();
            setGroupSelectorPayload();

            currentPageA = currentBookmark.Page;
            // Pages are shown in facing pairs: A is the bookmark's page and B is the one after it.
            currentPageB = albumWithPages.Pages.NextPage(currentPageA);

            View.InitModels(currentPageA, currentPageB, groupSelectorPayload);

            updatePagination();
            needHint();

            EarlyListeners
                .Register(View.PageFlippedSignal, afterPageFlip)
                .Register<long>(VirtualAlbumController.GlueSignal, onGlue)
                .Register(VirtualAlbumController.FlushingStartSignal, onStartFlushing)
                .Register<bool, Error>(VirtualAlbumController.FlushingEndSignal, onEndFlushing)
                .Register(AchievementController.ChangedAchievementsSignal, onAchievements);

            Listeners
                .Register(View.CloseSignal, albumClose)
                .Register(View.NextSignal, flipToNext)
                .Register(View.PreviousSignal, flipToPrevious)
                .Register<string>(View.JumpSignal, jumpTo)
                .Register<Slot>(SelectSlotSignal, slotSelected);
        }

        private void prepareAlbum()
        {
            AlbumWithPagesFactory factory = new AlbumWithPagesFactory(
                AppConfig.VirtualAlbum.Album.Mapping,
                ConfigController.GameConfigInfo.album_chapters
            );

            albumWithPages = factory.AlbumWithPages;
        }

        protected override void Prepare()
        {
            // Challenges are active between Prepare and Deactivate.
            VirtualAlbumChallengeController.Activate();
        }

        protected override void Activate()
        {
            trackBookmark();
            updateChallengeStatuses();
        }

        protected override void Deactivate()
        {
            VirtualAlbumChallengeController.Deactivate();
        }

        private void setBookmark()
        {
            if (payload.HasBookmark)
            {
                // An unknown uid leaves currentBookmark null, which the next check turns into the
                // first bookmark.
                currentBookmark = albumWithPages.Bookmarks.Find(payload.Bookmark);
            }

            if (currentBookmark == null)
            {
                currentBookmark = albumWithPages.Bookmarks.First;
            }
        }

        private void setGroupSelectorPayload()
        {
            Peldevio.Collections.List<string> groupUids = new Peldevio.Collections.List<string>();
            // All three names refer to one list, so the visible bookmark uids are passed as uids,
            // icons and labels alike.
            Peldevio.Collections.List<string> groupLabels = groupUids;
            Peldevio.Collections.List<string> groupIcons = groupUids;

            string currentGroupUid = currentBookmark.MainUid;

            albumWithPages.Bookmarks.ForEach(bookmark =>
            {
                // Hidden bookmarks get no entry in the group selector.
                if (bookmark.Hidden) return;
                groupUids.Add(bookmark.MainUid);
            });

            groupSelectorPayload = new GroupSelectorPayload(groupUids, groupIcons, groupLabels, currentGroupUid, groupSelectorCalculator);

            updateGroupSelectorCalculator();
        }

        private void updateGroupSelectorCalculator()
        {
            // Turns the controller's glueable sticker ids into sticker models through the
            // repository before feeding the calculator.
            groupSelectorCalculator.Update(VirtualAlbumController.GlueableStickerIds.ConvertAll(StickerRepo.Get));
        }

        private void beforePageFlip()
        {
            VirtualAlbumChallengeController.Reset();
            PageContentHelper.Reset();
        }

        private void afterPageFlip()
        {
            updateChallengeStatuses();
            // Follows the left page's group, so swipes across a group boundary move the selector
            // too.
            groupSelectorPayload.CurrentGroupUid = currentPageA.GroupUid;
            // Memory cleanup waits 1.5 seconds after the flip animation ends.
            Timing.After(1.5f, () =>
            {
                MemoryManager.CleanUp();
            });
        }

        private void flipToNext()
        {
            // The next pair starts after the current right page: showing 2 and 3 leads to 4 and 5.
            Page nextPageA = albumWithPages.Pages.NextPage(currentPageB);
            Page nextPageB = albumWithPages.Pages.NextPage(nextPageA);
            flipTo(nextPageA, nextPageB);
        }

        private void flipToPrevious()
        {
            // Walks back from the current left page: showing 4 and 5 leads to 2 and 3.
            Page nextPageB = albumWithPages.Pages.PreviousPage(currentPageA);
            Page nextPageA = albumWithPages.Pages.PreviousPage(nextPageB);
            flipTo(nextPageA, nextPageB);
        }

        private void jumpTo(String groupUid)
        {
            // Any jump turns hints off for good through the static flag, and the view is told at
            // once.
            _hintsAllowed = false;
            needHint();

            Bookmark bookmark = albumWithPages.Bookmarks.Find(groupUid);

            Page nextPageA = bookmark.Page;
            Page nextPageB = albumWithPages.Pages.NextPage(nextPageA);

            // Passing the bookmark skips flipTo's lookup by page.
            flipTo(nextPageA, nextPageB, bookmark);
        }

        private void flipTo(Page nextPageA, Page nextPageB, Bookmark nextBookmark = null)
        {
            if (nextBookmark == null)
            {
                // If next bookmark is null search for the one we are switching to
                nextBookmark = albumWithPages.Bookmarks.Find(mark => mark.Page == nextPageA) ??
                               currentBookmark ??
                               albumWithPages.Bookmarks.First;
            }

            // If either page is null, as at an album end, the request is dropped and nothing
            // changes.
            if (nextPageA != null && nextPageB != null)
            {
                // Determine if flip direction is forward or backward 
                bool isForward = albumWithPages.Pages.PageFollowsPage(nextPageA, currentPageB);

                // State moves to the target before the animation, so the pagination and tracking
                // below already reflect the new pages.
                currentPageA = nextPageA;
                currentPageB = nextPageB;
                currentBookmark = nextBookmark;
                updatePagination();

                beforePageFlip();
                // Registered before Delay and before the flip starts, so the Finish that ends this
                // suspension cannot be missed.
                View.PageFlippedSignal.AddOnce(() => { Suspender.Finish(this); });

                Suspender.Delay(this);
                if (isForward)
                {
                    View.FlipForward(currentPageA, currentPageB, currentBookmark);
                }
                else
                {
                    View.FlipBackward(currentPageA, currentPageB, currentBookmark);
                }
                trackBookmark();
            }
        }

        private void albumClose()
        {
            // Set before Flush so it is in place whenever the flush end signal arrives; it runs
            // only if that flush succeeds.
            customAfterFlush = () => { Switcher.Back(); };
            VirtualAlbumController.Flush();
        }

        private void slotSelected(Slot slot)
        {
            VirtualAlbumController.GlueSlotFromStack(slot);
        }

        private void onStartFlushing()
        {
            Suspender.Delay(this, false);
        }

        private void onEndFlushing(bool success, Error error)
        {
            // Ends the suspension begun in onStartFlushing, whether or not the flush failed.
            Suspender.Finish(this);
            if (error != null)
            {
                // On error the out transition will not play the save animation, and a close asked
                // for stays undone.
                View.SaveState = VirtualAlbumView.State.standard;
                customAfterFlush = null;
                Notifier.ShowCriticalError(error);
            }
            else
            {
                afterSuccessfulFlush();
            }
        }

        private void afterSuccessfulFlush()
        {
            if (customAfterFlush == null)
            {
                updateChallengeStatuses();
            }
            else
            {
                // Cleared before the call so the action runs once, even if it triggers another
                // flush.
                var copy = customAfterFlush;
                customAfterFlush = null;
                copy();
            }
        }

        private void onGlue(long stickerId)
        {
            // Makes the view's next out transition play the save indicator.
            View.SaveState = VirtualAlbumView.State.saved;
            VirtualAlbumController.Flush();
            updateGroupSelectorCalculator();
            Tracker.GlueSticker(stickerId);
        }

        private void onAchievements()
        {
            updateChallengeStatuses();
        }

        private void trackBookmark()
        {
            // Tracks the index of the bookmark's page, not of currentPageA; after a plain next
            // flip inside a group, the page of the kept bookmark is reported.
            Tracker.AlbumPage(albumWithPages.Pages.IndexOf(currentBookmark.Page), currentBookmark.MainUid);
        }

        private void updatePagination()
        {
            // Previous is enabled only if a page precedes A, and next only if a page follows B.
            bool canPrevious = 
                (albumWithPages.Pages.PreviousPage(currentPageA) != null);
            
            bool canNext =
                (albumWithPages.Pages.NextPage(currentPageB) != null);

            View.UpdatePagination(canPrevious, canNext);
        }

        private void needHint()
        {
            // The hint is enabled only while no jump has happened and the stack's album holds no
            // stickers.
            bool enabled = _hintsAllowed && !StackController.Info.Album.HasStickers;
            View.EnableHint(enabled);
        }
        
        private void updateChallengeStatuses()
        {
            // Runs after activation, after flips, after successful flushes with no pending action,
            // and after achievement changes. It resets, registers every achievement and sticker
            // from the current page content, then refreshes.
            VirtualAlbumChallengeController.Reset();
            PageContentHelper.GetCurrentAchievements().ForEach(a =>
            {
                VirtualAlbumChallengeController.Register(a);
            });
            PageContentHelper.GetCurrentStickers().ForEach(s =>
            {
                VirtualAlbumChallengeController.Register(s);
            });
            VirtualAlbumChallengeController.Refresh();
        }
    }

    /// <summary>
    /// Optional start data for the section; a null or empty bookmark means the album opens at the
    /// first bookmark.
    /// </summary>
    public sealed class VirtualAlbumPayload
    {
        public VirtualAlbumPayload() {}

        public VirtualAlbumPayload(String bookmark)
        {
            Bookmark = bookmark;
        }

        public String Bookmark { get ; private set; }

        public Boolean HasBookmark
        {
            get { return !string.IsNullOrEmpty(Bookmark); }
        }
    }
}
