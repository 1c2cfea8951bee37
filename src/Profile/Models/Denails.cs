using Models;

namespace Profile.Models
{
	/// <summary>
	/// The server's reasons for refusing a profile update, one message per field.
	/// </summary>
	public class Denails : Errors
	{
		/// <summary>
		/// The first message for the attribute, or null when it has none.
		/// </summary>
		public string For (string attribute)
		{
			return error_for (attribute);
		}
	}
}
