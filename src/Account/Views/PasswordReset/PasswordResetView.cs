/*
 * Sends the typed user name and email through ResetSignal when the reset button is clicked, with
 * no check for empty fields, and sends CloseSignal on close. The dialog pops in and out over 0.3
 * seconds.
 */
using Peldevio.Queues;
using Peldevio.Sections;
using Peldevio.Signals;
using Peldevio.UI;

namespace Account.Views.PasswordReset
{
	/// <summary>
	/// Asks for the user name and email to send a password reset to.
	/// </summary>
	public sealed class PasswordResetView : SectionView
	{
		private PasswordResetMapping ui;

		public readonly Signal<string, string> ResetSignal = new Signal<string, string>();
		public readonly Signal CloseSignal = new Signal();

		public override void Init()
		{
			// The mapping is read before the handlers are attached, because each handler reads ui
			// when clicked.
			ui = GetComponent<PasswordResetMapping>();
			UIHelper.DetectClick(ui.PasswordResetButton, () => ResetSignal.Dispatch(ui.Username.text, ui.Email.text));
			UIHelper.DetectClick(ui.CloseButton, CloseSignal.Dispatch);
		}

		protected override IQueueable GetInTransition() => CanvasGroupTransitions.Pop.In(ui.Dialog, 0.3f);
		protected override IQueueable GetOutTransition() => CanvasGroupTransitions.Pop.Out(ui.Dialog, 0.3f);
	}
}
