/*
 * Shows a prefilled code with a button that dispatches NavMagicCube. The mapping holds the label
 * and button. The mediator registers early for the controller's code-change signal and also
 * refills on Prepare, passing CurrentCode to the view each time. The view hides its UI when the
 * code is null or empty and otherwise writes the code into the label.
 */
using Peldevio.Mediation;
using Peldevio.Sections;
using Peldevio.Signals;
using Peldevio.UI;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.Main
{
	public sealed class PrefillCodeMapping : ViewMapping
	{
		// References

		[Reference(ReferenceType.Required)]
		public TMP_Text CodeLabel;
		
		[Reference(ReferenceType.Required)]
		public Button UseButton;
	}

	public class PrefillCodeMediator : SubSectionMediator
	{
		// Dependencies

		[Inject]
		public PrefillCodeView View { get; set; }
		
		[Inject]
		public Controllers.IPrefilledCodeController CodeController { get; set; }
		
		// Transition

		public override ISubSectionView SubSectionView { get { return View; } }
		
		// Initialisation
		
		protected override void Init ()
		{
			EarlyListeners.Register(CodeController.CodeChangeSignal, fillForCode);

		}

		protected override void Prepare ()
		{
			fillForCode ();

		}
		
		// Helpers

		private void fillForCode ()
		{
			View.FillForCode(CodeController.CurrentCode);
		}
		
	}

	public class PrefillCodeView : SubSectionView
	{
		
		// Dependencies
		
		[Inject]
		public MainSignals Signals { get; set; }
		
		
		// Internal

		private PrefillCodeMapping ui;
		
		// Initalisation

		public override void Init ()
		{
			ui = gameObject.GetComponent<PrefillCodeMapping>();
			
			// Set start values

			ui.CodeLabel.text = string.Empty;
			
			// Global
			
			UIHelper.DetectClick(ui.UseButton, Signals.NavMagicCube.Dispatch);
		}

		// Public

		public void FillForCode (string code)
		{
			
			// Null and empty both hide the UI, and the ?? below keeps null out of the label.
			ui.ActiveSelf = !string.IsNullOrEmpty(code);
			
			ui.CodeLabel.text = code ?? string.Empty;
		}
		
	}
	
}
