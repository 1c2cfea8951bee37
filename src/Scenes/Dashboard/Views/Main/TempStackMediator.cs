/*
 * Keeps the temp stack view in step with the stack controller. It redraws when the section
 * prepares and whenever the change signal reports "temp". Each redraw passes the last five temp
 * stickers and the temp stack's total size.
 */
using Peldevio.Sections;
using strange.extensions.injector;

namespace Scenes.Dashboard.Views.Main
{
	public class TempStackMediator : SubSectionMediator
	{
		/// <summary>
		/// This also becomes the pool size the view creates on its first update.
		/// </summary>
		private const int StackStickersCount = 5;
		
		[Inject] public TempStackView view { get; set; }
		[Inject] public Controllers.IStackController StackController { get; set; }

		public override ISubSectionView SubSectionView => view;

		protected override void Init()
		{
			EarlyListeners.Register(StackController.Info.ChangeSignal, changes =>
			{
				if (changes.Has("temp"))
					updateStickerView();
			});
		}

		protected override void Prepare()
		{
			updateStickerView();
		}

		private void updateStickerView()
		{
			view.UpdateStickersView(StackController.LastFromTempStack(StackStickersCount), 
				StackController.Info.Temp.Size, StackStickersCount);
		}
	}
}
