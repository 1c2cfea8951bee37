using Utils.Models;

namespace Profile.Models
{
	/// <summary>
	/// A country the user can choose, identified by its uid.
	/// </summary>
	public class CountryInfo : IIdentificable
	{
		public string uid { get; set; }
	}
}
