/*
 * Shows or hides one validation message in a bubble. A non-empty message sets the label and plays
 * the pop-in, while null or empty clears the label and plays the pop-out.
 */
using Peldevio.Mediation;
using Peldevio.UI.Animation;

namespace Profile.Views.UpdateProfile.ValidationError
{
	public class ValidationErrorView : View
	{
		private ValidationErrorMapping ui;
		private IAnimation ani;

		public ValidationErrorView ()
		{
		}

		[PostConstruct]
		public void PostConstruct ()
		{
			ui = GetComponent<ValidationErrorMapping> ();
			ani = new Pop (ui.ErrorBubble).Guarded();
			ui.Label.text = string.Empty;
		}

		public void Render (string message)
		{
			if (string.IsNullOrEmpty (message)) {
				ui.Label.text = string.Empty;
				ani.Out (false);
			} else {
				ui.Label.text = message;
				ani.In (false);
			}
		}
	}
}
