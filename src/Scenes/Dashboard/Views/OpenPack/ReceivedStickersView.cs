using Controllers;
using Models;
using Peldevio.Collections;
using Peldevio.Mediation;
using Peldevio.Queues;
using Peldevio.Sections;
using Scenes.Dashboard.Views.Base;
using Scenes.Dashboard.Views.Layouters;
using UnityEngine;

namespace Scenes.Dashboard.Views.OpenPack
{
	/// <summary>
	/// The stickers of the opened pack: they start at the pack, are laid out in a row while it
	/// opens, and go to the stack when the section leaves.
	/// </summary>
	public sealed class ReceivedStickersView : View, IOpenPackSubView
	{
		private const string PackOpenAnimation = "PackOpen";

		[Inject] public IStackController StackController { get; set; }

		private readonly SimpleStickerFactory stickerFactory = new SimpleStickerFactory();
		private readonly List<SimpleStickerView> stickerViews = new List<SimpleStickerView>();
		private ReceivedStickersMapping ui;
		private ILayouter showLayouter;
		private ILayouter outLayouter;

		[PostConstruct]
		public void Init()
		{
			ui = GetComponent<ReceivedStickersMapping>();
			showLayouter = new CenteredLayouter(ui.ShowLayouter);
			outLayouter = new StackLayouter(ui.OutLayouter);
		}

		/// <summary>
		/// A sticker the album lacks is marked new; each shows its label. The layout starts
		/// LayoutTimeout after the pack starts opening.
		/// </summary>
		public IQueueable Present(List<Sticker> stickers)
		{
			stickers.ForEach(sticker =>
			{
				var view = stickerFactory.BuildView(new DirectStickerInfo(sticker, ui.PackStickerPosition.position, !StackController.Info.Album.HasSticker(sticker.id)), ui.StickerArea);
				view.AnimatorObject.AddComponent<Animator>().runtimeAnimatorController = ui.StickerAnimatorController;
				view.ShowLabel(true);
				stickerViews.Add(view);
			});
			return Q.Script(
				CanvasGroupTransitions.Fade.In(ui.Dialog),
				Q.Parallel(
					new AnimatorCrossFade(ui.PackAnimator, PackOpenAnimation),
					Q.Script(Q.Timeout(ui.LayoutTimeout), showLayouter.BuildRun(stickerViews).BuildQueue())));
		}

		public IQueueable GetOutTransition()
		{
			return Q.Parallel(
				Q.Script(Q.Timeout(ui.OutLayoutTimeout), outLayouter.BuildRun(stickerViews).BuildQueue()),
				Q.Script(Q.Timeout(ui.FadeOutTimeout), CanvasGroupTransitions.Fade.Out(ui.Dialog)));
		}
	}
}
