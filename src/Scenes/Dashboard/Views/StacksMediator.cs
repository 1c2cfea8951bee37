/*
 * Drives the stacks section, which shows the temp and swap sticker stacks with one open at a time.
 * Init reads the opened/closed pair from the payload and routes view signals. Activate builds a
 * StackMovement for that pair and presents the matching stack. Switching stacks, closing, or
 * leaving for swap requests or the virtual album submits the movement through StackController
 * while the section is suspended. On success a pending navigation action runs if one is set;
 * otherwise the view is refreshed for the current pair.
 */
using Scenes.Dashboard.Views.VirtualAlbum;
using Scenes.Dashboard.Views;
using Peldevio.Annotations;
using Peldevio.Mediation;
using Peldevio.Sections;
using Peldevio.Queues;
using Peldevio.Suspending;
using Peldevio.Notifications;
using Controllers;
using Models;
using Services;
using System.Collections.Generic;
using Models.StickerMovement;
using System;

namespace Scenes.Dashboard.Views {

    public class StacksMediator : SectionMediator {

        /// <summary>
        /// Every tenth layout passes true to MemoryManager.CleanUp, so layout counts 0, 10, 20 and
        /// so on hit it.
        /// </summary>
        private const int MemoryCleanupInterval = 10;

        [Inject]
        public StacksView view { get; set; }
        [Inject]
        public IStackController StackController { get; set; }
        [Inject]
        public ISuspender Suspender { get; set; }
        [Inject]
        public INotifier Notifier { get; set; }
        [Inject]
        public IStickerRepository StickerRepo { get; set; }
        [Inject]
        public IBookmarkFinder BookmarkFinder { get; set; }

        public override Peldevio.Sections.ISectionView SectionView {
            get { return view; }
        }

        private StackMovement movement;
        private StackType openedStack;
        private StackType closedStack;
        /// <summary>
        /// Navigation to run after a successful movement; when it is null, the view is refreshed
        /// instead.
        /// </summary>
        private Action afterSuccessStickerMovement;
        private int stickerLayouts;

        protected override void Init(object data) {
            var payload = data as StacksPayload;
            setStacks(payload.OpenedStack, payload.ClosedStack);
            view.InitModels(StackController.Info.Temp, StackController.Info.Swap);
            Listeners
                .Register(view.CloseSignal, onClose)
                .Register(view.OpenTempSignal, () => switchStacks(StackType.Temp, StackType.Swap))
                .Register(view.OpenSwapSignal, () => switchStacks(StackType.Swap, StackType.Temp))
                .Register(view.LayoutFinishedSignal, onLayoutFinishedSignal)
                .Register<Sticker>(view.MoveStickerSignal, onMoveSticker)
                .Register<Sticker>(view.ToSwapRequestsSignal, toSwapRequests)
                .Register<Sticker>(view.ToVirtualAlbumSignal, toVirtualAlbum);
        }

        protected override void Activate() {
            updateStacksOnView();
        }

        private void setStacks(StackType opened, StackType closed) {
            openedStack = opened;
            closedStack = closed;
        }

        private void switchStacks(StackType toOpen, StackType toClose) {
            setStacks(toOpen, toClose);
            // The movement submitted here is the one built for the previous pair. After success,
            // updateStacksOnView rebuilds it for the new pair and presents the newly opened stack.
            performMovement();
        }

        private void updateStacksOnView() {
            // A fresh movement is built on each view update, bound to the current opened and
            // closed stacks and to this mediator's success and error handlers.
            movement = new StackMovement(openedStack, closedStack, onMoveSuccess, onMoveError);
            if (openedStack == StackType.Temp) {
                view.PresentTempStack();
            } else {
                view.PresentSwapStack();
            }
            trackViewState();
            updateSwitcher(openedStack, closedStack);
        }

        private void onMoveSticker(Sticker sticker) {
            movement.MoveSticker(sticker.id);
            trackDrag();
        }

        private void onLayoutFinishedSignal() {
            // Post-increment: the first layout tests 0 % 10 == 0 and passes true, and the next
            // nine pass false.
            MemoryManager.CleanUp(stickerLayouts++ % MemoryCleanupInterval == 0);
        }

        private void onClose() {
            afterSuccessStickerMovement = () => Switcher.Back();
            performMovement();
        }

        private void onMoveSuccess() {
            // Ends the suspension begun in performMovement; onMoveError does the same on failure.
            Suspender.Finish(this);
            if (afterSuccessStickerMovement != null) {
                afterSuccessStickerMovement();
            } else {
                updateStacksOnView();
            }
        }

        protected void onMoveError(Error error) {
            Suspender.Finish(this);
            Notifier.ShowCriticalError(error);
        }

        private void toSwapRequests(Sticker sticker) {
            afterSuccessStickerMovement = () =>
                Switcher.To("SwapRequests");
            performMovement();
        }

        private void toVirtualAlbum(Sticker sticker) {
            afterSuccessStickerMovement = () => {
                // A null sticker opens the album without a bookmark payload.
                if (sticker != null) {
                    var uid = BookmarkFinder.UidForSticker(sticker);
                    var payload = new VirtualAlbumPayload(uid);
                    Switcher.To("VirtualAlbum", payload);
                }
                else {
                    Switcher.To("VirtualAlbum", null);
                }
            };
            performMovement();
        }

        private void performMovement() {
            // The section stays suspended until onMoveSuccess or onMoveError calls Finish.
            Suspender.Delay(this);
            StackController.MoveSticker(movement);
        }

        private void trackViewState() {
            Tracker.Stack(openedStack.Name);
        }

        private void trackDrag() {
            Tracker.StacksDrag(openedStack.Name);
        }

        /// <summary>
        /// Stores the current pair as the Stacks entry's payload, replacing the pair it was opened
        /// with.
        /// </summary>
        private void updateSwitcher(StackType openedStack, StackType closedStack) {
            Switcher.ReplaceCurrent(
                "Stacks",
                new StacksPayload(openedStack, closedStack));
        }

    }

}
