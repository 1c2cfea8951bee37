/*
 * Fills a statistics popup with one localized key/value row per entry in Stats.statistics and,
 * when Stats.HasExternalStats is true, a final button that opens Stats.external_stats_url. Init
 * must run before Show, because it caches the mapping that reset and the builders read. Show
 * empties the holder through reset before rebuilding, and Hide only deactivates the object.
 */
using Models;
using Peldevio.I18n;
using Peldevio.UI;
using UnityEngine;
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;

namespace Scenes.Dashboard.Views.VirtualAlbum.SingleSticker {
	public class StatisticsView : BaseView {

		/// <summary>
		/// Stays null until Init runs, so calling Show or reset earlier would throw.
		/// </summary>
		private StatisticsMapping ui;

		public StatisticsView() {
		}

		[Inject] public IBabel Babel { get; set; }

		public void Init() {
			ui = gameObject.GetComponent<StatisticsMapping>();
			reset();
		}

		public void Show() {
			gameObject.SetActive(true);
			reset();
			updateContent();
			TrackSubView("popup-statistics");
		}

		public void Hide() {
			gameObject.SetActive(false);
		}

		private void updateContent() {
			// Rows are added in list order, and the action row comes after all of them.
			Stats.statistics.ForEach((statistic) => {
				var item = buildStatisticsItem();
				item.KeyLabel.text = localizeStatisticsKey(statistic);
				item.ValueLabel.text = statistic.value;
			});

			if (Stats.HasExternalStats) {
				var action = buildActionItem();
				action.ActionLabel.text = localizeAction();
				// The lambda reads Stats.external_stats_url when clicked, not when the row is
				// built.
				action.ActionButton.DetectClick(() => Peldevio.External.OpenUrl(Stats.external_stats_url));
			}
		}

		private void reset() {
			ViewHelper.EmptyTransform(ui.Holder.transform);
		}

		private StatisticsItemMapping buildStatisticsItem() {
			var item = buildEntry(ui.ItemPrefab);
			return item.GetComponent<StatisticsItemMapping>();
		}

		private StatisticsActionMapping buildActionItem() {
			var item = buildEntry(ui.ActionPrefab);
			return item.GetComponent<StatisticsActionMapping>();
		}

		private GameObject buildEntry(GameObject prefab) {
			return ViewHelper.AddChild(ui.Holder, prefab);
		}

		private string localizeStatisticsKey(StickerStatistic stat) {
			// For example, category "goals" and key "total" give the lookup key
			// "stats.player.goals.total".
			return Babel.Get("stats.player." + stat.category + "." + stat.key);
		}

		private string localizeAction() {
			return Babel.Get("stats.player.btn_external_stats_url");
		}
	}
}
