/*
 * Statistics panel references: a holder object and the prefabs for item and action entries.
 */
using Peldevio.Mediation;
using UnityEngine;

namespace Scenes.Dashboard.Views.VirtualAlbum.SingleSticker
{
    public sealed class StatisticsMapping : ViewMapping
    {
        public GameObject Holder;
        public GameObject ItemPrefab;
        public GameObject ActionPrefab;
    }
}
