/*
 * Shows a progress dialog for a DownloadInfo. Show stores the info and pops the dialog in, and
 * each frame Update moves the bar toward the reported percentage and writes a rounded-up percent
 * label.
 */
using Assets.Models;
using Peldevio.Queues;
using Peldevio.Sections;
using UnityEngine;

namespace Assets.Views.DownloadProgress
{
    public sealed class DownloadProgressView : SectionView
    {
        private DownloadProgressMapping ui;
        private DownloadInfo info;

        public override void Init()
        {
            ui = GetComponent<DownloadProgressMapping>();
            ui.Progress.value = 0.0f;
            ui.ProgressLabel.text = string.Empty;
            ui.Dialog.alpha = 0.0f;
        }

        public void Show(DownloadInfo info)
        {
            this.info = info;
            ui.Dialog.alpha = 1.0f;
            CanvasGroupTransitions.Pop.In(ui.Dialog, 0.3f).Play();
        }

        protected override IQueueable GetOutTransition()
        {
            return CanvasGroupTransitions.Pop.Out(ui.Dialog, 0.3f);
        }

        private void Update()
        {
            // Nothing updates until Show has supplied an info.
            if (info == null)
            {
                return;
            }

            ui.Progress.value = lerpValue;
            ui.ProgressLabel.text = Babel.Get("download.progress.progress",
                "value", Mathf.CeilToInt(lerpValue * 100f).ToString());
        }

        private float lerpValue
        {
            get
            {
                switch (info.State)
                {
                    case DownloadState.Ready:
                        return 0.0f;

                    case DownloadState.Prepare:
                        return 0.0f;

                    case DownloadState.Start:
                        return 0.0f;

                    case DownloadState.Finish:
                        return 1f;

                    default:
                        // At 0.89 and above the target is capped at 0.99, so the bar reaches 1
                        // only on Finish. Example: bar 0.5, Percentage 0.7 and deltaTime 0.016
                        // give 0.5 + 0.2 * 0.016 = 0.5032, and CeilToInt(50.32) shows 51.
                        if (info.Percentage >= 0.89f)
                        {
                            return Mathf.Lerp(ui.Progress.value, 0.99f, Time.deltaTime);
                        }

                        return Mathf.Lerp(ui.Progress.value, info.Percentage, Time.deltaTime);
                }
            }
        }
    }
}
