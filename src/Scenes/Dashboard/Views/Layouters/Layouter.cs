using DG.Tweening;
using Peldevio.Collections;
using Peldevio.Queues;
using UnityEngine;

namespace Scenes.Dashboard.Views.Layouters
{
	/// <summary>
	/// Places layoutables where a subclass says: the sticker moves and scales, its rotation rect
	/// turns by the layout angle plus the sticker's own turn.
	/// </summary>
	public abstract class Layouter : ILayouter
	{
		private const float Duration = 0.3f;
		private const float Step = 0.05f;

		public ILayoutRun BuildRun<T>(List<T> layoutables, Ease ease = Ease.OutCubic, bool reverse = false) where T : ILayoutable
		{
			var items = layoutables.ConvertAll(l => (ILayoutable)l);
			if (reverse) items.Reverse();
			return new Run(this, items, ease);
		}

		public void LayoutImmediate<T>(List<T> layoutables) where T : ILayoutable
		{
			layoutables.ForEach((item, i) =>
			{
				item.Me.position = Position(i, layoutables.Count);
				item.Me.localScale = Vector3.one * Scale;
				item.RotationRect.localEulerAngles = rotate(item);
			});
		}

		public virtual void ResetRotations()
		{
		}

		protected abstract float Scale { get; }

		protected abstract Vector3 Position(int index, int count);

		/// <summary>
		/// The layout angle of the next layoutable placed.
		/// </summary>
		protected virtual float NextAngle()
		{
			return 0;
		}

		private Vector3 rotate(ILayoutable item)
		{
			var rotation = new Vector3(0, 0, NextAngle()) + item.InducedRotation;
			item.LayoutRotation = rotation;
			return rotation;
		}

		/// <summary>
		/// Each layoutable starts a step after the one before; the run ends when the last arrives.
		/// </summary>
		private sealed class Run : ILayoutRun
		{
			private readonly Layouter layouter;
			private readonly List<ILayoutable> items;
			private readonly Ease ease;
			private Sequence sequence;

			public Run(Layouter layouter, List<ILayoutable> items, Ease ease)
			{
				this.layouter = layouter;
				this.items = items;
				this.ease = ease;
			}

			public IQueueable BuildQueue()
			{
				return Q.Script(Q.Lazy(() =>
				{
					sequence = DOTween.Sequence();
					items.ForEach((item, i) =>
					{
						item.OnBeginLayout(layouter);
						item.LayoutTime = Duration;
						sequence.Insert(i * Step, item.Me.DOMove(layouter.Position(i, items.Count), Duration).SetEase(ease));
						sequence.Insert(i * Step, item.Me.DOScale(layouter.Scale, Duration).SetEase(ease));
						sequence.Insert(i * Step, item.RotationRect.DOLocalRotate(layouter.rotate(item), Duration).SetEase(ease));
					});
					return Q.Tween(sequence);
				}), Q.Delegation(() => items.ForEach(item => item.OnEndLayout())));
			}

			public void Abort()
			{
				if (sequence != null) sequence.Kill();
			}
		}
	}
}
