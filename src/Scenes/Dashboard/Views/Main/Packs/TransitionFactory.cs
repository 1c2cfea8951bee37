/*
 * Builds queueable animations that move a PackView onto marker transforms from PacksMapping,
 * matching each marker's position, scale and rotation while fading alpha. Show brings a pack out
 * to a display spot. TweenToStack carries it to its stack slot by way of a transition marker. In
 * and Out either tween or snap it to its stack or exit marker. Display and transition markers are
 * picked by list index, stack and exit markers by the pack's own Index.
 */
using DG.Tweening;
using Peldevio.Queues;
using UnityEngine;

namespace Scenes.Dashboard.Views.Main.Packs {
	public sealed class TransitionFactory {

		private readonly PacksMapping ui;

		public TransitionFactory(PacksMapping ui) {
			this.ui = ui;
		}

		/// <summary>
		/// All four tweens start at time zero of one sequence, so alpha can end before or after the
		/// motion, depending on alphaDuration. Rotation uses Fast when the pack's z angle exceeds
		/// the marker's, otherwise FastBeyond360.
		/// </summary>
		private IQueueable BuildTween(PackView pack, Transform marker, float duration, float alpha, float alphaDuration, Ease ease = Ease.OutQuad) {
			RotateMode rotateMode = pack.LocalRotation.z > marker.localEulerAngles.z ? RotateMode.Fast : RotateMode.FastBeyond360;

			return Q.Tween(
				DOTween.Sequence()
					.Insert(0f, DOTween.To(() => pack.Alpha, val => pack.Alpha = val, alpha, alphaDuration).SetEase(ease))
					.Insert(0f, DOTween.To(() => pack.Position, val => pack.Position = val, marker.position, duration).SetEase(ease))
					.Insert(0f, DOTween.To(() => pack.LocalScale, val => pack.LocalScale = val, marker.localScale, duration).SetEase(ease))
					.Insert(0f, pack.transform.DORotate(marker.localEulerAngles, duration, rotateMode).SetEase(ease))
			);
		}

		/// <param name="pack">the pack which must be transformed</param>
		public IQueueable Show(PackView pack, int listIndex) {
			// Alpha is zeroed when Show is called, not when the queued tween starts, so the pack
			// stays invisible while it waits.
			pack.Alpha = 0;

			Transform marker = resolveShowMarker(listIndex);

			return BuildTween(pack, marker, ui.OutOfCubeDuration, 1f, ui.FadeInDuration);
		}

		public IQueueable TweenToStack(PackView pack, int listIndex) {
			Transform inMarker = resolveInMarker(pack);
			Transform transitionMarker = resolveTransitionMarker(listIndex);

			// compute the delay to stack the pack at the same speed as if it was alone.

			float totalDistance = Vector3.Distance(pack.transform.position, inMarker.transform.position);
			float stepDistance = Vector3.Distance(pack.transform.position, transitionMarker.position);
			// Distances are measured from the pack's position at call time. Example: a total of
			// 10, a first leg of 4 and an intoStackDuration of 0.8 give 0.32 s for the first leg
			// and 0.48 s for the second, so the whole trip still takes intoStackDuration.
			float stepDuration = stepDistance * ui.intoStackDuration / totalDistance;

			return Q.Script(
				BuildTween(pack, transitionMarker, stepDuration, 1, 0f, ui.ToTransitionEase),
				BuildTween(pack, inMarker, ui.intoStackDuration - stepDuration, 1, 0, ui.ToStackEase)
			);
		}

		public IQueueable In(PackView pack, bool immediate) {
			Transform marker = resolveInMarker(pack);

			if (immediate) {
				return Q.Delegation(() => {
					pack.Alpha = 1;
					pack.Position = marker.position;
					pack.LocalScale = marker.localScale;
					pack.LocalRotation = marker.localEulerAngles;
				});
			} else {
				return BuildTween(pack, marker, ui.intoStackDuration, 1f, ui.intoStackDuration);
			}
		}

		public IQueueable Out(PackView pack, bool immediate) {
			Transform marker = resolveOutMarker(pack);

			if (immediate) {
				return Q.Delegation(() => {
					pack.Alpha = 0;
					pack.Position = marker.position;
					pack.LocalScale = marker.localScale;
					pack.LocalRotation = marker.localEulerAngles;
				});
			} else {
				return BuildTween(pack, marker, ui.intoStackDuration, 0f, ui.intoStackDuration);
			}
		}

		private Transform resolveShowMarker(int listIndex) {
			int length = ui.ShowMarkers.Length;

			// Wraps around: with 3 markers, list index 5 uses marker 2.
			return ui.ShowMarkers[listIndex % length];
		}

		private Transform resolveTransitionMarker(int listIndex) {
			int length = ui.TweenToStackTransitionMarkers.Length;

			return ui.TweenToStackTransitionMarkers[listIndex % length];
		}

		private Transform resolveInMarker(PackView pack) {
			int length = ui.InMarkers.Length;

			// Packs past the last marker share it: with 4 markers, Index 7 uses marker 3.
			return pack.Index < length ? ui.InMarkers[pack.Index] : ui.InMarkers[length - 1];
		}

		private Transform resolveOutMarker(PackView pack) {
			int length = ui.OutMarkers.Length;

			return pack.Index < length ? ui.OutMarkers[pack.Index] : ui.OutMarkers[length - 1];
		}
	}
}
