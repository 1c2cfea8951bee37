namespace Social.Models.Share
{
	/// <summary>
	/// What IShareController built for one share, sent on its ShareSignal.
	/// </summary>
	public class ShareConfig
	{
	}
}
