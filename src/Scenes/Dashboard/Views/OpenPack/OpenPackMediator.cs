/*
 * Drives the pack opening section: activating asks the pack controller to open a pack, and the ids
 * it sends back are looked up as stickers and presented. The tracker records each opening.
 */
using Controllers;
using Peldevio.Collections;
using Peldevio.Sections;
using Services;

namespace Scenes.Dashboard.Views.OpenPack
{
	/// <summary>
	/// Opens one pack on entering and presents the stickers it gives; closing goes back.
	/// </summary>
	public class OpenPackMediator : SectionMediator
	{
		[Inject] public OpenPackView View { get; set; }
		[Inject] public PackController PackController { get; set; }
		[Inject] public IStickerRepository StickerRepository { get; set; }

		public override ISectionView SectionView { get { return View; } }

		protected override void Init(object data)
		{
			Listeners
				.Register<List<long>>(PackController.OpenedSignal, onOpened)
				.Register(View.CloseSignal, Switcher.Back);
		}

		protected override void Activate()
		{
			PackController.OpenPack();
		}

		private void onOpened(List<long> stickers)
		{
			Tracker.OpenPack();
			// Ids keep their order, so the stickers are presented in the order the pack gave them.
			View.Present(stickers.ConvertAll(StickerRepository.Get));
		}
	}
}
