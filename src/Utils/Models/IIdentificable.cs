/*
 * Contract for objects that expose a string uid.
 */
namespace Utils.Models
{
	public interface IIdentificable
	{
		string uid { get; }
	}
}
