/*
 * Scene references for one statistics row: a key label and a value label.
 */
using Peldevio.Mediation;
using TMPro;

namespace Scenes.Dashboard.Views.VirtualAlbum.SingleSticker
{
    public class StatisticsItemMapping : ViewMapping
    {
        public TMP_Text KeyLabel;
        public TMP_Text ValueLabel;
    }
}
