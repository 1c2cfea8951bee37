/*
 * Drives the profile update form: Init wires three input views and two buttons, PrepareFor shows
 * the fields the given status needs, and RenderDenials passes per-field denials to those inputs.
 * Submitting sends only the relevant values through SubmitSignal. Init must run before any other
 * method, since every other member reads the fields and signals it sets.
 */
using Peldevio.Collections;
using Peldevio.Queues;
using Peldevio.Sections;
using Peldevio.Signals;
using Peldevio.UI;
using Profile.Models;
using Profile.Views.UpdateProfile.CountryInput;
using Profile.Views.UpdateProfile.StringInput;
using UnityEngine;

namespace Profile.Views.UpdateProfile
{
	public class UpdateProfileView : SectionView
	{
		private UpdateProfileMapping ui;
		private StringInputView usernameInput;
		private StringInputView emailInput;
		private CountryInputView countryInput;

		public Signal<Dictionary<string,string>> SubmitSignal { get; private set; }
		public Signal CancelSignal { get; private set; }

		public UpdateProfileView ()
		{
		}

		public override void Init ()
		{
			ui = GetComponent<UpdateProfileMapping> ();
			SubmitSignal = new Signal<Dictionary<string,string>> ();
			CancelSignal = new Signal ();

			usernameInput = ui.Username.AddView<StringInputView> ();
			emailInput = ui.Email.AddView<StringInputView> ();
			countryInput = ui.Country.AddView<CountryInputView> ();

			ui.SubmitButton.DetectClick (onSubmit);
			ui.CloseButton.DetectClick (CancelSignal.Dispatch);
		}

		public void PrepareFor (ProfileStatus status)
		{
			usernameInput.Prepare (status.needs_username);
			emailInput.Prepare (status.needs_email);
			countryInput.Prepare (status.needs_country);
			// Resizes only after the three inputs are prepared, so the dialog height is computed
			// from the base height and the fields in their new state.
			ui.FormDialog.Resize (ui.FormDialogBaseHeight, ui.FormFields);
		}

		public void RenderDenials (Denails denails)
		{
			usernameInput.RenderDenail (denails.For ("username"));
			emailInput.RenderDenail (denails.For ("email"));
			countryInput.RenderDenail (denails.For ("country"));
		}

		private void onSubmit ()
		{
			// Keys match those used in RenderDenials. An input whose IsRelevant is false adds no
			// key, so the map is empty when no input is relevant.
			var data = new Dictionary<string, string> ();

			if (usernameInput.IsRelevant) {
				data["username"] = usernameInput.GetValue();
			}
			if (emailInput.IsRelevant) {
				data["email"] = emailInput.GetValue();
			}
			if (countryInput.IsRelevant) {
				data["country"] = countryInput.GetValue();
			}

			SubmitSignal.Dispatch (data);
		}

		protected override IQueueable GetInTransition ()
		{
			return Peldevio.Sections.CanvasGroupTransitions.Move.In (ui.Dialog, Vector3.down, 0.3f);
		}

		protected override IQueueable GetOutTransition ()
		{
			return Peldevio.Sections.CanvasGroupTransitions.Move.Out (ui.Dialog, Vector3.down, 0.3f);
		}
	}
}
