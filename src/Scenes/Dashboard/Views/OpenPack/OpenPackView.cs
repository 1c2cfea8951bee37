/*
 * Builds the pack opening screen from its mapping and gives the received stickers their
 * presentation and out transition. Init must run first, since Present and GetOutTransition use the
 * sub view it adds.
 */
using Models;
using Peldevio.Collections;
using Peldevio.Mediation;
using Peldevio.Queues;
using Peldevio.Sections;
using Peldevio.Signals;
using Peldevio.UI;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.OpenPack
{
	public sealed class OpenPackMapping : ViewMapping
	{
		[Reference(ReferenceType.Required)] public ReceivedStickersMapping ReceivedStickers;
		[Reference(ReferenceType.Required)] public Button CloseButton;
	}

	/// <summary>
	/// The opened pack with its received stickers; leaving plays their out transition.
	/// </summary>
	public sealed class OpenPackView : SectionView
	{
		public readonly Signal CloseSignal = new Signal();

		private OpenPackMapping ui;
		private ReceivedStickersView receivedStickers;

		public override void Init()
		{
			ui = GetComponent<OpenPackMapping>();
			receivedStickers = ui.ReceivedStickers.AddView<ReceivedStickersView>();
			UIHelper.DetectClick(ui.CloseButton, CloseSignal.Dispatch);
		}

		public void Present(List<Sticker> stickers)
		{
			// The presentation queue is started at once rather than returned, so the caller cannot
			// wait for it to finish.
			receivedStickers.Present(stickers).Play();
		}

		protected override IQueueable GetOutTransition()
		{
			return receivedStickers.GetOutTransition();
		}
	}
}
