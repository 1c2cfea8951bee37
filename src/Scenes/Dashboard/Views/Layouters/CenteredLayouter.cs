using Peldevio.Mediation;
using UnityEngine;

namespace Scenes.Dashboard.Views.Layouters
{
	public sealed class CenteredLayouterMapping : ViewMapping
	{
		public float Spacing = 120f;
		/// <summary>
		/// Delay between one sticker's animation and the next's.
		/// </summary>
		public float TimeBetweenCardsAddition = 0.1f;
	}

	/// <summary>
	/// Lines the layoutables up in a row centred on the mapping's position.
	/// </summary>
	public sealed class CenteredLayouter : Layouter
	{
		private readonly CenteredLayouterMapping ui;

		public CenteredLayouter(CenteredLayouterMapping ui)
		{
			this.ui = ui;
		}

		protected override float Scale
		{
			get { return 1f; }
		}

		protected override Vector3 Position(int index, int count)
		{
			return ui.transform.TransformPoint(new Vector3((index - (count - 1) / 2f) * ui.Spacing, 0, 0));
		}
	}
}
