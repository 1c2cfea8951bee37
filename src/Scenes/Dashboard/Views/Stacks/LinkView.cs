using Models;
using Peldevio.Mediation;
using Peldevio.Signals;
using Peldevio.UI;
using Scenes.Dashboard.Views.Base.DragAndDrop;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.Stacks
{
	public sealed class LinkMapping : ViewMapping
	{
		[Reference(ReferenceType.Required)] public Button LinkButton;
	}

	/// <summary>
	/// Leads out of the move mode: a tap goes without a sticker, a sticker dropped on it goes with
	/// that sticker, which then returns to its page.
	/// </summary>
	public sealed class LinkView : StackStateView, IDropHandler
	{
		private Signal<Sticker> linkSignal;

		public void Init(Signal<Sticker> linkSignal)
		{
			this.linkSignal = linkSignal;
			UIHelper.DetectClick(GetComponent<LinkMapping>().LinkButton, () => linkSignal.Dispatch(null));

			Hide(true);
		}

		public void OnDrop(PointerEventData eventData)
		{
			linkSignal.Dispatch(eventData.pointerDrag.GetComponent<IStickerView>().Sticker);
		}
	}
}
