using Peldevio.Mediation;
using Profile.Views.UpdateProfile.ValidationError;

namespace Profile.Views.UpdateProfile.StringInput
{
	/// <summary>
	/// One profile field: shown only when the profile needs it, giving the text typed into it and
	/// showing the server's error for it.
	/// </summary>
	public class StringInputView : View
	{
		private StringInputMapping ui;
		private ValidationErrorView error;

		public bool IsRelevant { get; private set; }

		public StringInputView ()
		{
		}

		[PostConstruct]
		public void PostConstruct ()
		{
			ui = GetComponent<StringInputMapping> ();
			error = ui.Error.AddView<ValidationErrorView> ();
		}

		public void Prepare (bool needed)
		{
			IsRelevant = needed;
			ui.ActiveSelf = needed;
		}

		public void RenderDenail (string message)
		{
			error.Render (message);
		}

		public string GetValue ()
		{
			return ui.Input.text;
		}
	}
}
