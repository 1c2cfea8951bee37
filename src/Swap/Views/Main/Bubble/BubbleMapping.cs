/*
 * Holds the swap bubble's button and count label, and a view that keeps them in step with
 * SwapController's waiting swaps through its signals.
 */
using Peldevio.Mediation;
using Peldevio.UI;
using Scenes.Dashboard.Views;
using Swap.Controllers;
using TMPro;
using UnityEngine.UI;

namespace Swap.Views.Main.Bubble
{
	public sealed class BubbleMapping : ViewMapping
	{
		[Reference(ReferenceType.Required)] public Button Bubble;
		[Reference(ReferenceType.Required)] public TMP_Text Amount;
	}

	/// <summary>
	/// Shows how many received swaps wait to be executed, and only while some do; a tap executes
	/// them.
	/// </summary>
	public sealed class BubbleView : View
	{
		[Inject] public SwapController SwapController { get; set; }
		[Inject] public MainSignals Signals { get; set; }

		private BubbleMapping ui;

		[PostConstruct]
		public void PostConstruct()
		{
			ui = GetComponent<BubbleMapping>();
			ui.Bubble.DetectClick(Signals.NavExecuteSwap.Dispatch);
			SwapController.ReceivedSwapSignal.AddListener(_ => fill());
			SwapController.SwapExecutedSignal.AddListener(_ => fill());
			// The first fill shows the state before any signal arrives; each later signal refills
			// from the list, whose count is already updated then.
			fill();
		}

		private void fill()
		{
			ui.ActiveSelf = SwapController.Info.HasReceivedSwaps;
			ui.Amount.text = SwapController.Info.ReceivedSwaps.Count.ToString();
		}
	}
}
