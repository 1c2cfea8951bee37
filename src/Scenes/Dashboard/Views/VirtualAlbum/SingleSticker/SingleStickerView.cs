/*
 * Shows a modal dialog for one sticker with three panes: the sticker image, a gallery and
 * statistics. Exactly one pane is visible at a time. Init must run before Show: it adds the three
 * subviews to their mapped objects, wires the close, tab and share buttons, and leaves the dialog
 * inactive. Show fills the title, prepares the image pane, reveals the gallery and statistics tabs
 * only when the stats carry that data, returns to the image pane and plays the dialog in. Hide
 * plays it out and then deactivates it.
 */
using Models;
using UnityEngine;
using UnityEngine.UI;
using Controllers;
using DG.Tweening;
using Peldevio;
using Peldevio.Sections;
using Peldevio.Signals;
using Peldevio.UI;
using TMPro;
using Peldevio.Queues;

namespace Scenes.Dashboard.Views.VirtualAlbum.SingleSticker
{
    public class SingleStickerView : Peldevio.Mediation.View
    {
        [Inject]
        public IStickerStatsController StickerStatsController { get; set; }
        [Inject]
        public SingleStickerSignals Signals { get; set; }
        private SingleStickerMapping ui;

        private GalleryView galleryView;
        private StickerView stickerView;
        private StatisticsView statisticsView;

        /// <summary>
        /// Holds the last sticker passed to Show; the share button dispatches this one.
        /// </summary>
        private Sticker sticker;

        private enum Partial
        {
            Normal,
            Gallery,
            Statistics,
        }

        public void Init()
        {
            ui = gameObject.GetComponent<SingleStickerMapping>();

            galleryView = ui.Gallery.AddView<GalleryView>();
            galleryView.Init();

            stickerView = ui.Sticker.AddView<StickerView>();
            stickerView.Init();

            statisticsView = ui.Statistics.AddView<StatisticsView>();
            statisticsView.Init();

            // Close buttons only dispatch the signal; they do not call Hide themselves.
            ui.CloseButtons.ForEach(closeButton => UIHelper.DetectClick(closeButton, Signals.Close.Dispatch));
            UIHelper.DetectClick(ui.NormalStickerButton, switchToNormalView);
            UIHelper.DetectClick(ui.StickerGalleryButton, switchToGalleryView);
            UIHelper.DetectClick(ui.StatisticsButton, switchToStatistics);
            UIHelper.DetectClick(ui.ShareButton, onShareSticker);

            ui.ActiveSelf = false;
        }

        public void Show(Sticker toShow, StickerStats stats)
        {
            sticker = toShow;
            ui.ActiveSelf = true;
            // Hides every tab holder first, so tabs from a previously shown sticker do not linger
            // when this one lacks that data.
            prepare(toShow);

            stickerView.Prepare(toShow, stats);

            // The normal tab appears only alongside another tab: images without statistics show
            // the normal and gallery tabs, and with neither, no tab appears at all.
            if (!stats.images.IsEmpty)
            {
                ui.NormalStickerButtonHolder.SetActive(true);
                ui.StickerGalleryButtonHolder.SetActive(true);
                galleryView.Prepare(toShow, stats);
            }
            if (!stats.statistics.IsEmpty)
            {
                ui.NormalStickerButtonHolder.SetActive(true);
                ui.StatisticsButtonHolder.SetActive(true);
                statisticsView.Prepare(toShow, stats);
            }

            // Every Show starts on the image pane, whatever pane was open when the dialog last
            // closed.
            switchToNormalView();

            Q.Parallel(
                Peldevio.Sections.CanvasGroupTransitions.Move.In(ui.Dialog, Vector3.down),
                Peldevio.Sections.CanvasGroupTransitions.Fade.In(ui.Backdrop)
            ).Play();
        }

        public void Hide()
        {
            Q.Parallel(
                Peldevio.Sections.CanvasGroupTransitions.Move.Out(ui.Dialog, Vector3.down),
                Peldevio.Sections.CanvasGroupTransitions.Fade.Out(ui.Backdrop)
            ).Play(() =>
            {
                // Deactivating in the completion callback keeps the dialog visible until both out
                // transitions finish.
                ui.ActiveSelf = false;
            });
        }

        private void prepare(Sticker toPrepare)
        {
            ui.Title.text = toPrepare.label;
            ui.NormalStickerButtonHolder.SetActive(false);
            ui.StickerGalleryButtonHolder.SetActive(false);
            ui.StatisticsButtonHolder.SetActive(false);
        }

        /**
         * Change from one to another of the three different views.
         */
        private void switchToNormalView()
        {
            switchToPartial(Partial.Normal);
        }
        private void switchToGalleryView()
        {
            switchToPartial(Partial.Gallery);
        }
        private void switchToStatistics()
        {
            switchToPartial(Partial.Statistics);
        }
        /// <summary>
        /// Shows the chosen pane and hides the other two, after setting which tab buttons are
        /// clickable.
        /// </summary>
        private void switchToPartial(Partial partial)
        {
            updateButtonState(partial);

            if (partial == Partial.Normal)
            {
                stickerView.Show();
            }
            else
            {
                stickerView.Hide();
            }

            if (partial == Partial.Gallery)
            {
                galleryView.Show();
            }
            else
            {
                galleryView.Hide();
            }
            
            if (partial == Partial.Statistics)
            {
                statisticsView.Show();
            }
            else
            {
                statisticsView.Hide();
            }
        }
        private void updateButtonState(Partial partial)
        {
            // Only the active pane's button is disabled; for Gallery, the normal and statistics
            // buttons stay clickable.
            ui.NormalStickerButton.interactable = (partial != Partial.Normal);
            ui.StickerGalleryButton.interactable = (partial != Partial.Gallery);
            ui.StatisticsButton.interactable = (partial != Partial.Statistics);
        }
        private void onShareSticker()
        {
            Signals.Share.Dispatch(sticker);
        }
    }
}
