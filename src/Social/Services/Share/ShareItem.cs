namespace Social.Services.Share
{
	/// <summary>
	/// What the share sheet offers to other apps.
	/// </summary>
	public class ShareItem
	{
		public string text;
	}
}
