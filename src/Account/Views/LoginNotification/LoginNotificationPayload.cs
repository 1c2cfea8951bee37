namespace Account.Views.LoginNotification
{
	/// <summary>
	/// The title and text the login notification shows.
	/// </summary>
	public class LoginNotificationPayload
	{
		public LoginNotificationPayload(string title, string text)
		{
			Title = title;
			Text = text;
		}

		public string Title { get; private set; }
		public string Text { get; private set; }
	}
}
