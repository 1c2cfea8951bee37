/*
 * Keeps the swap stack view in step with the stack controller. It redraws when the section
 * prepares and whenever the change signal reports "swap". Each redraw passes the last five swap
 * stickers and the swap stack's total size.
 */
using Peldevio.Sections;
using strange.extensions.injector;

namespace Scenes.Dashboard.Views.Main
{
	public class SwapStackMediator : SubSectionMediator
	{
		/// <summary>
		/// This also becomes the pool size the view creates on its first update.
		/// </summary>
		private const int StackStickersCount = 5;
		
		[Inject] public SwapStackView view { get; set; }
		[Inject] public Controllers.IStackController StackController { get; set; }

		public override ISubSectionView SubSectionView => view;

		protected override void Init()
		{
			EarlyListeners.Register(StackController.Info.ChangeSignal, changes =>
			{
				if (changes.Has("swap"))
					updateStickerView();
			});
		}

		protected override void Prepare()
		{
			updateStickerView();
		}

		private void updateStickerView() =>
			view.UpdateStickersView(StackController.LastFromSwapStack(StackStickersCount), 
				StackController.Info.Swap.Size, StackStickersCount);
	}
}
