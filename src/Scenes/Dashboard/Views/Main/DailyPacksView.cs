/*
 * Switches the daily-packs panel between a get-packs button and a countdown by popping their
 * holders in and out, and forwards button clicks through GetPacksSignal. Init must run before
 * UpdateView, because it resolves the mapping, the countdown view and both animations that
 * UpdateView drives.
 */
using DG.Tweening;
using Peldevio;
using Peldevio.Countdown;
using Peldevio.Signals;
using Peldevio.UI;
using Peldevio.UI.Animation;
using Peldevio.UI.CanvasEffects;
using Peldevio.UI.CanvasEffects.Common;
using Peldevio.UI.Palette;
using Peldevio.UI.TMProFonts;
using Peldevio.UI.TMProFonts.Extensions;
using Peldevio.Sections;
using Peldevio.Mediation;
using UnityEngine;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.Main {
	public sealed class DailyPacksView : SubSectionView {
		public readonly Signal GetPacksSignal = new Signal();

		private IAnimation countdownAni;
		private IAnimation getPacksAni;
		private DailyPacksMapping ui;
		private CountdownView cdView;
		
		public DailyPacksView() {
		}
		
		public override void Init() {
			ui = GetComponent<DailyPacksMapping>();
			cdView = ui.Countdown.AddView<CountdownView>();

			ui.GetPacksButton.DetectClick(GetPacksSignal.Dispatch);

			countdownAni = new Pop(ui.CountdownHolder).Guarded();
			getPacksAni = new Pop(ui.GetPacksHolder).Guarded();
		}

		/// <summary>
		/// The countdown restarts with seconds in every branch, so it keeps running even while the
		/// get-packs holder hides it.
		/// </summary>
		public void UpdateView(int seconds, bool packsAvailable, int totalPacks) {
			if (packsAvailable) {
				showPackInfo();
			} else {
				showCountdown(seconds > 0, totalPacks);
			}

			cdView.StartCountdown(seconds);
		}

		private void showPackInfo() {
			countdownAni.Out();
			getPacksAni.In();
		}

		private void showCountdown(bool showCountdown, int totalPacks) {
			getPacksAni.Out();
			// When totalPacks is above zero, the countdown moves to the with-packs target and
			// shows the bubble tip. With zero or fewer packs it moves to the other target and
			// hides the tip.
			if (showCountdown) {
				if (totalPacks > 0) {
					ui.CountdownHolder.transform.position = ui.TargetWithPacks.position;
					ui.BubbleTip.SetActive(true);
				} else {
					ui.CountdownHolder.transform.position = ui.TargetWithoutPacks.position;
					ui.BubbleTip.SetActive(false);
				}
				countdownAni.In();
			} else {
				countdownAni.Out();
			}
		}
	}
}
