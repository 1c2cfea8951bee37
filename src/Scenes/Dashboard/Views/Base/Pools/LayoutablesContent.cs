using System;
using Peldevio.Collections;
using Peldevio.Pooling;
using Peldevio.Signals;
using Peldevio.UI;
using Scenes.Dashboard.Views.Layouters;
using Scenes.Dashboard.Views.Stacks;
using UnityEngine;

namespace Scenes.Dashboard.Views.Base.Pools
{
	/// <summary>
	/// The sticker lists and the sticker pool that the opened and the closed stack of one move mode
	/// share: the center page with its left and right neighbours, and the closed stack's pile.
	/// </summary>
	public sealed class LayoutablesContent
	{
		private readonly ILayouter left;
		private readonly ILayouter right;
		private readonly Action layoutAll;

		public LayoutablesContent(Transform openedHolder, Transform closedHolder, Transform dragParent, int stackBottomSize, ILayouter left, ILayouter right, Action layoutCenter, Action layoutAll, Signal layoutStart)
		{
			OpenedHolder = openedHolder;
			ClosedHolder = closedHolder;
			DragParent = dragParent;
			StackBottomSize = stackBottomSize;
			this.left = left;
			this.right = right;
			this.layoutAll = layoutAll;
			LayoutSignal = layoutStart;
			// A sticker dropped nowhere goes back to the center page.
			StickerPool = new Pool<StickerView>(() =>
			{
				var view = openedHolder.AddChild(SimpleStickerFactory.Prefab).AddComponent<StickerView>();
				view.InitFromFactory();
				view.AddPlayMyLayouterAction(layoutCenter);
				return view;
			}, view => ViewHelper.Destroy(view.gameObject));
		}

		public List<ILayoutable> CenterLayoutables { get; } = new List<ILayoutable>();
		public List<ILayoutable> LeftLayoutables { get; } = new List<ILayoutable>();
		public List<ILayoutable> RightLayoutables { get; } = new List<ILayoutable>();
		/// <summary>
		/// The closed stack's pile, bottom first.
		/// </summary>
		public List<ILayoutable> StackLayoutables { get; } = new List<ILayoutable>();
		public Pool<StickerView> StickerPool { get; private set; }

		public Transform OpenedHolder { get; private set; }
		public Transform ClosedHolder { get; private set; }
		public Transform DragParent { get; private set; }
		/// <summary>
		/// How many stickers the closed stack's pile shows.
		/// </summary>
		public int StackBottomSize { get; private set; }
		/// <summary>
		/// Dispatched when a layout of all the lists starts.
		/// </summary>
		public Signal LayoutSignal { get; private set; }

		public void LayoutAll()
		{
			layoutAll();
		}

		public void LayoutLeftImmediate()
		{
			left.LayoutImmediate(LeftLayoutables);
		}

		public void LayoutRightImmediate()
		{
			right.LayoutImmediate(RightLayoutables);
		}
	}
}
