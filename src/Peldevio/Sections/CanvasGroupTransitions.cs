/*
 * Builds reusable show and hide animations for a CanvasGroup, each returned as an IQueueable so
 * callers can sequence them. Every In variant pairs a delegation that snaps the element to its
 * hidden state with a DOTween tween back to normal. Each Out variant only tweens from the
 * element's current values toward that hidden state. In therefore always ends at full alpha, unit
 * scale, zero local position or identity rotation, whatever the values were before.
 */
using UnityEngine;
using DG.Tweening;
using Peldevio.Queues;

namespace Peldevio.Sections
{
	public static class CanvasGroupTransitions
	{
		public static class Fade
		{
			const float AlphaOut = 0f;
			const float AlphaIn = 1f;

			public static IQueueable In(CanvasGroup canvasGroup, float duration = 0.3f)
			{
				// Alpha is forced to zero first so the fade always starts fully transparent, even
				// if the group was already visible.
				return Q.Script(
					Q.Delegation(() => canvasGroup.alpha = AlphaOut),
					Q.Tween(canvasGroup.DOFade(AlphaIn, duration).SetEase(Ease.OutCubic).SetRecyclable())
				);
			}

			public static IQueueable Out(CanvasGroup canvasGroup, float duration = 0.3f)
			{
				// Fades from the current alpha, so Out on a half-faded group spends the full
				// duration on a smaller change.
				return Q.Tween(canvasGroup.DOFade(AlphaOut, duration).SetEase(Ease.InCubic).SetRecyclable());
			}
		}

		public static class Pop
		{
			/// <summary>
			/// Shrinks all three axes evenly; OutBack makes In overshoot slightly past full size
			/// before settling.
			/// </summary>
			static readonly Vector3 Hide = new Vector3(0.35f, 0.35f, 0.35f);

			public static IQueueable In(CanvasGroup canvasGroup, float duration = 0.3f)
			{
				var transform = canvasGroup.transform;
				return Q.Script(
					Q.Delegation(() => transform.localScale = Hide),
					Q.Tween(transform.DOScale(Vector3.one, duration).SetEase(Ease.OutBack).SetRecyclable())
				);
			}

			public static IQueueable Out(CanvasGroup canvasGroup, float duration = 0.3f)
			{
				var transform = canvasGroup.transform;
				return Q.Tween(transform.DOScale(Hide, duration).SetEase(Ease.InCubic).SetRecyclable());
			}
		}

		public static class Bounce
		{
			/// <summary>
			/// Z stays at 1 so only the flat axes shrink to 10%; InBounce wobbles at the start of
			/// Out and OutBounce at the end of In.
			/// </summary>
			static readonly Vector3 Hide = new Vector3(0.1f, 0.1f, 1f);

			public static IQueueable In(CanvasGroup canvasGroup, float duration = 0.5f)
			{
				var transform = canvasGroup.transform;
				return Q.Script(
					Q.Delegation(() => transform.localScale = Hide),
					Q.Tween(transform.DOScale(Vector3.one, duration).SetEase(Ease.OutBounce).SetRecyclable())
				);
			}

			public static IQueueable Out(CanvasGroup canvasGroup, float duration = 0.25f)
			{
				var transform = canvasGroup.transform;
				return Q.Tween(transform.DOScale(Hide, duration).SetEase(Ease.InBounce).SetRecyclable());
			}
		}

		public static class Stretch
		{
			/// <summary>
			/// Height drops to 1% and width to half, so In looks like the element opening out of a
			/// thin line.
			/// </summary>
			static readonly Vector3 Hide = new Vector3(0.5f, 0.01f, 1f);

			public static IQueueable In(CanvasGroup canvasGroup, float duration = 0.25f)
			{
				var transform = canvasGroup.transform;
				return Q.Script(
					Q.Delegation(() => transform.localScale = Hide),
					Q.Tween(transform.DOScale(Vector3.one, duration).SetEase(Ease.OutCubic).SetRecyclable())
				);
			}

			public static IQueueable Out(CanvasGroup canvasGroup, float duration = 0.25f)
			{
				var transform = canvasGroup.transform;
				return Q.Tween(transform.DOScale(Hide, duration).SetEase(Ease.InCubic).SetRecyclable());
			}
		}

		public static class Fold
		{
			static readonly Vector3 Hide = new Vector3(0.25f, 1f, 1f);

			public static IQueueable In(CanvasGroup canvasGroup, float duration = 0.65f)
			{
				var transform = canvasGroup.transform;
				return Q.Script(
					Q.Delegation(() => transform.localScale = Hide),
					Q.Tween(transform.DOScale(Vector3.one, duration).SetEase(Ease.OutBounce).SetRecyclable())
				);
			}

			public static IQueueable Out(CanvasGroup canvasGroup, float duration = 0.5f)
			{
				var transform = canvasGroup.transform;
				return Q.Tween(transform.DOScale(Hide, duration).SetEase(Ease.InBounce).SetRecyclable());
			}
		}

		public static class Move
		{
			public static IQueueable In(CanvasGroup canvasGroup, Vector3 direction, float duration = 0.3f)
			{
				var transform = canvasGroup.transform;
				return Q.Script(
					Q.Delegation(() => transform.localPosition = outPosition(transform, direction)),
					Q.Tween(transform.DOLocalMove(Vector3.zero, duration).SetEase(Ease.OutCubic).SetRecyclable())
				);
			}

			public static IQueueable Out(CanvasGroup canvasGroup, Vector3 direction, float duration = 0.3f)
			{
				var transform = canvasGroup.transform;
				return Q.Tween(transform.DOLocalMove(outPosition(transform, direction), duration).SetEase(Ease.InCubic).SetRecyclable());
			}

			/// <summary>
			/// Offsets by whole parent sizes along direction: a parent 800 by 600 with direction
			/// (-1, 0, 0) gives (-800, 0, 0), one full width left. The parent needs a
			/// RectTransform, and z of the result is always zero.
			/// </summary>
			static Vector3 outPosition(Transform transform, Vector3 direction)
			{
				var parentRectTransform = transform.parent.GetComponent<RectTransform>();
				var rect = parentRectTransform.rect;
				var rectSize = new Vector3(rect.width, rect.height, 0);
				return Vector3.Scale(rectSize, direction);
			}
		}

		public static class Flip
		{
			/// <summary>
			/// A -90 degree turn about Y leaves the element edge-on when viewed along Z, paired
			/// with a quarter-size shrink.
			/// </summary>
			static readonly Quaternion OutState = Quaternion.Euler(0f, -90f, 0f);
			static readonly Vector3 OutSize = new Vector3(0.25f, 0.25f, 0.25f);

			public static IQueueable In(CanvasGroup canvasGroup, float duration = 0.5f)
			{
				var transform = canvasGroup.transform;
				// Both tweens are inserted at time zero so rotation and scale run together, and
				// the ease is set once on the whole sequence.
				return Q.Script(
					Q.Delegation(() => {
						transform.localRotation = OutState;
						transform.localScale = OutSize;
					}),
					Q.Tween(
						DOTween.Sequence()
							.Insert(0f, transform.DORotateQuaternion(Quaternion.identity, duration))
							.Insert(0f, transform.DOScale(Vector3.one, duration))
							.SetEase(Ease.OutCubic)
							.SetRecyclable()
					)
				);
			}

			public static IQueueable Out(CanvasGroup canvasGroup, float duration = 0.3f)
			{
				var transform = canvasGroup.transform;
				return Q.Tween(
					DOTween.Sequence()
						.Insert(0f, transform.DORotateQuaternion(OutState, duration))
						.Insert(0f, transform.DOScale(OutSize, duration))
						.SetEase(Ease.InCubic)
						.SetRecyclable()
				);
			}
		}

		public static class HorizontalFlip
		{
			/// <summary>
			/// Enters from +90 degrees about X and leaves toward -90, so the element keeps turning
			/// the same way instead of reversing.
			/// </summary>
			static readonly Quaternion InFromState = Quaternion.Euler(90f, 0f, 0f);
			static readonly Quaternion OutToState = Quaternion.Euler(-90f, 0f, 0f);

			public static IQueueable In(CanvasGroup canvasGroup, float duration = 0.75f)
			{
				var transform = canvasGroup.transform;
				return Q.Script(
					Q.Delegation(() => {
						transform.localRotation = InFromState;
					}),
					Q.Tween(
						DOTween.Sequence()
							.Insert(0f, transform.DORotateQuaternion(Quaternion.identity, duration))
							.SetEase(Ease.OutCubic)
							.SetRecyclable()
					)
				);
			}

			public static IQueueable Out(CanvasGroup canvasGroup, float duration = 0.5f)
			{
				var transform = canvasGroup.transform;
				return Q.Tween(
					DOTween.Sequence()
						.Insert(0f, transform.DORotateQuaternion(OutToState, duration))
						.SetEase(Ease.InCubic)
						.SetRecyclable()
				);
			}
		}
	}
}
