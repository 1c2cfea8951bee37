/*
 * Holds inspector-assigned references to a download progress dialog's canvas group, slider and
 * text label.
 */
namespace Assets.Views.DownloadProgress {
    using System;
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;

    public sealed class DownloadProgressMapping : Peldevio.Mediation.ViewMapping {

        /// <summary>
        /// A canvas group sets the whole dialog's alpha and interactivity at once.
        /// </summary>
        [SerializeField]
        public CanvasGroup Dialog;

        [SerializeField]
        public Slider Progress;

        [SerializeField]
        public TMP_Text ProgressLabel;

    }
}
