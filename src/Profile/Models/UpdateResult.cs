namespace Profile.Models
{
	/// <summary>
	/// The outcome of a profile update.
	/// </summary>
	public class UpdateResult
	{
	}
}
