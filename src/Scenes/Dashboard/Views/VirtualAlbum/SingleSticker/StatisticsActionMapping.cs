/*
 * Scene references for one statistics action entry: its text label and its button.
 */
using Peldevio.Mediation;
using TMPro;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.VirtualAlbum.SingleSticker
{
    public sealed class StatisticsActionMapping : ViewMapping
    {
        public TMP_Text ActionLabel;
        public Button ActionButton;
    }
}
