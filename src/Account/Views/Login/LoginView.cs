/*
 * Builds the login dialog from its mapping. The login button dispatches the current name and
 * password, the reset and close buttons dispatch their own signals, and the dialog pops in and out
 * over 0.3 seconds.
 */
using Peldevio.Queues;
using Peldevio.Sections;
using Peldevio.Signals;
using Peldevio.UI;

namespace Account.Views.Login
{
    /// <summary>
    /// The login dialog; the login button works once both name and password are given.
    /// </summary>
    public class LoginView : SectionView
    {
        private LoginMapping ui;

        public readonly Signal<string, string> LoginSignal = new Signal<string, string>();
        public readonly Signal PasswordResetSignal = new Signal();
        public readonly Signal CloseSignal = new Signal();

        public override void Init()
        {
            // ui must be set before any handler or updateButtonState runs, because they all read
            // it.
            ui = GetComponent<LoginMapping>();
            UIHelper.DetectClick(ui.LoginButton, () => LoginSignal.Dispatch(ui.LoginInput.text, ui.PasswordInput.text));
            UIHelper.DetectClick(ui.PasswordResetButton, PasswordResetSignal.Dispatch);
            UIHelper.DetectClick(ui.CloseButton, CloseSignal.Dispatch);
            UIHelper.DetectInputChange(ui.LoginInput, _ => updateButtonState());
            UIHelper.DetectInputChange(ui.PasswordInput, _ => updateButtonState());
            // Sets the starting state, so an empty form opens with the login button disabled.
            updateButtonState();
        }

        private void updateButtonState()
        {
            ui.LoginButton.interactable = !string.IsNullOrEmpty(ui.LoginInput.text) && !string.IsNullOrEmpty(ui.PasswordInput.text);
        }

        protected override IQueueable GetInTransition() => CanvasGroupTransitions.Pop.In(ui.Dialog, 0.3f);
        protected override IQueueable GetOutTransition() => CanvasGroupTransitions.Pop.Out(ui.Dialog, 0.3f);
    }
}
