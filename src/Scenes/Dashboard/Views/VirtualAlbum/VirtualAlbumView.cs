/*
 * Presents the virtual album section and reports user input as signals for its mediator. Init
 * wires the close, next and previous buttons and the swipe gestures, adds the single-sticker view
 * component, and builds the save indicator animation. The in and out transitions tween the tagged
 * 3D album between the poses recorded by the mapping, fade the dialog, and open or close the
 * album. The out transition also flashes the save indicator when SaveState is saved. InitModels
 * must run before the in transition, which flips to the pages it stores.
 */
using System;
using UnityEngine.UI;
using Peldevio.Gestures;
using Peldevio.Sections;
using Peldevio.Signals;
using Peldevio.UI;
using Peldevio.UI.Animation;
using DG.Tweening;
using Scenes.Dashboard.Views.VirtualAlbum.Album;
using Peldevio.Mediation;
using Models.VirtualAlbum;
using Scenes.Dashboard.Views.VirtualAlbum.SingleSticker;
using Models.GroupSelector;
using Peldevio.Queues;

namespace Scenes.Dashboard.Views.VirtualAlbum
{
    public class VirtualAlbumView : SectionView
    {
        /// <summary>
        /// Set by the mediator: saved after a glue, standard after a failed flush. It is read only
        /// when building the out transition.
        /// </summary>
        public enum State
        {
            standard,
            saved
        }

        [Inject]
        public ISwiping Swiping { get; set; }
        [Inject]
        public Utils.CameraHelper.ICameraMan CameraMan { get; set; }

        /// <summary>
        /// Dispatched after each FlipForward or FlipBackward animation completes; on it the
        /// mediator ends its suspension and refreshes its state.
        /// </summary>
        public readonly Signal PageFlippedSignal = new Signal();
        public readonly Signal CloseSignal = new Signal();
        public readonly Signal NextSignal = new Signal();
        public readonly Signal PreviousSignal = new Signal();
        public readonly Signal<String> JumpSignal = new Signal<String>();

        private VirtualAlbumMapping ui;
        private AlbumView albumView;
        private Page startPageA;
        private Page startPageB;
        private IAnimation saveAni;

        public State SaveState { get; set; }

        public override void Init()
        {
            ui = gameObject.GetComponent<VirtualAlbumMapping>();

            SaveState = State.standard;
            albumView = ui.VirtualAlbum.GetComponent<AlbumView>();
            ui.SingleSticker.gameObject.AddComponent<SingleStickerView>();

            UIHelper.DetectClick(ui.CloseButton, CloseSignal.Dispatch);
            UIHelper.DetectClick(ui.NextButton, NextSignal.Dispatch);
            UIHelper.DetectClick(ui.PreviousButton, PreviousSignal.Dispatch);
            
            // Pop animation over the save indicator, played only by the saved out transition.
            saveAni = new Pop(ui.SaveIndicator);
            
            // Swipes reuse the button signals: a right swipe means previous and a left swipe means
            // next, so both inputs go through the same mediator handling.
            Swiping.SwipeRight.AddListener(PreviousSignal.Dispatch);
            Swiping.SwipeLeft.AddListener(NextSignal.Dispatch);
        }

        public void InitModels(Page startPageA, Page startPageB, GroupSelectorPayload  groupSelectorPayload)
        {
            // Kept for the in transition, which opens the album on these pages.
            this.startPageA = startPageA;
            this.startPageB = startPageB;
            initBookmarks(groupSelectorPayload);
        }

        public void UpdatePagination(bool canPrevious, bool canNext)
        {
            ui.PreviousButton.interactable = canPrevious;
            ui.NextButton.interactable = canNext;
        }

        protected override Peldevio.Queues.IQueueable GetInTransition()
        {
            // Everything runs in parallel. The kill callback at time 0 stops leftover album tweens
            // before the 1 second move, rotation and scale begin, alongside a 1.5 second camera
            // fade, the dialog fade-in and the first page flip.
            return Peldevio.Queues.Q.Parallel(
                // Move 3D album to standing position in player hands
                Peldevio.Queues.Q.Tween(
                    DOTween.Sequence()
                        .InsertCallback(0, () => { ui.VirtualAlbum.transform.DOKill(); })
                        .Insert(0, ui.VirtualAlbum.transform.DOMove(ui.InPositionVirtualAlbum, 1f))
                        .Insert(0, ui.VirtualAlbum.transform.DORotateQuaternion(ui.InRotationVirtualAlbum, 1f))
                        .Insert(0, ui.VirtualAlbum.transform.DOScale(ui.InScaleVirtualAlbum, 1f))
                ),
                // Switch back effect and the camera
                CameraMan.FadeTo("VirtualAlbum", 1.5f),
                // Fade in owned sticker dialog
                CanvasGroupTransitions.Fade.In(ui.Dialog),
                // Flip to first album open page
                albumView.FlipForward(startPageA, startPageB)
            );
        }

        protected override Peldevio.Queues.IQueueable GetOutTransition()
        {
            // Returns the album to the pose recorded in the mapping's Awake and closes it, so the
            // next open starts from a closed book.
            Parallel moveOutQueue = Peldevio.Queues.Q.Parallel(
                // Move 3D album back in its prior position
                Peldevio.Queues.Q.Tween(
                    DOTween.Sequence()
                        .InsertCallback(0, () => { ui.VirtualAlbum.transform.DOKill(); })
                        .Insert(0, ui.VirtualAlbum.transform.DOMove(ui.OutPositionVirtualAlbum, 1f))
                        .Insert(0, ui.VirtualAlbum.transform.DORotateQuaternion(ui.OutRotationVirtualAlbum, 1f))
                        .Insert(0, ui.VirtualAlbum.transform.DOScale(ui.OutScaleVirtualAlbum, 1f))
                ),
                // Close the album to have the page ready for the next open
                albumView.CloseAlbum()
            );

            // In the saved state a script runs beside the move and fade: it calls In(.15f) on the
            // indicator, waits 0.7 seconds, then calls Out(.15f).
            if (SaveState == State.saved)
            {
                return Peldevio.Queues.Q.Parallel(
                    moveOutQueue,
                    CanvasGroupTransitions.Fade.Out(ui.Dialog),
                    Peldevio.Queues.Q.Script(
                        Peldevio.Queues.Q.Delegation(() =>
                        {
                            saveAni.In(.15f);
                        }),
                        Peldevio.Queues.Q.Timeout(.7f),
                        Peldevio.Queues.Q.Delegation(() =>
                        {
                            saveAni.Out(.15f);
                        })
                    )
                );
            }
            else
            {
                return Peldevio.Queues.Q.Parallel
                (
                    moveOutQueue,
                    CanvasGroupTransitions.Fade.Out(ui.Dialog)
                );
            }
        }

        public void FlipForward(Page pageA, Page pageB, Bookmark mark)
        {
            // The selector label switches to the target group before the flip animation starts.
            ui.GroupSelector.setLabelAndIcon(mark.MainUid);
            albumView.FlipForward(pageA, pageB).Play(() => { PageFlippedSignal.Dispatch(); });
        }

        public void FlipBackward(Page pageA, Page pageB, Bookmark mark)
        {
            ui.GroupSelector.setLabelAndIcon(mark.MainUid);
            albumView.FlipBackward(pageA, pageB).Play(() => { PageFlippedSignal.Dispatch(); });
        }

        private void initBookmarks(GroupSelectorPayload groupSelectorPayload)
        {
            ui.GroupSelector.Init(groupSelectorPayload);
            // Selected group uids are forwarded as JumpSignal, which the mediator turns into a
            // flip to that group's bookmark.
            ui.GroupSelector.SelectionSignal.AddListener(JumpSignal.Dispatch);
        }
        public void EnableHint(bool enabled)
        {

        }
    }
}
