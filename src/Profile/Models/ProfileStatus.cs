namespace Profile.Models
{
	/// <summary>
	/// Which profile fields the user still has to fill in.
	/// </summary>
	public class ProfileStatus
	{
		public bool needs_username { get; set; }
		public bool needs_email { get; set; }
		public bool needs_country { get; set; }
	}
}
