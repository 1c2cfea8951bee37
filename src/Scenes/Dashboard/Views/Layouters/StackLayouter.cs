using Peldevio.Mediation;
using UnityEngine;

namespace Scenes.Dashboard.Views.Layouters
{
	public sealed class StackLayouterMapping : ViewMapping
	{
		/// <summary>
		/// How many angles the pile has; the stickers laid take them in turn.
		/// </summary>
		public int MaxRotations = 5;
		public float MaxAngle = 12f;
		public float Scale = 1f;
	}

	/// <summary>
	/// Piles the layoutables on the mapping's position. Each sticker laid takes the pile's next
	/// angle, so stickers laid later go on turning the pile until ResetRotations starts it over.
	/// </summary>
	public sealed class StackLayouter : Layouter
	{
		private readonly StackLayouterMapping ui;
		private readonly float[] angles;
		private int laid;

		public StackLayouter(StackLayouterMapping ui)
		{
			this.ui = ui;
			angles = new float[Mathf.Max(1, ui.MaxRotations)];
			for (int i = 0; i < angles.Length; i++)
				angles[i] = Random.Range(-ui.MaxAngle, ui.MaxAngle);
		}

		public override void ResetRotations()
		{
			laid = 0;
		}

		protected override float Scale
		{
			get { return ui.Scale; }
		}

		protected override Vector3 Position(int index, int count)
		{
			return ui.transform.position;
		}

		protected override float NextAngle()
		{
			return angles[laid++ % angles.Length];
		}
	}
}
