/*
 * Screen id used to map and open the object scanner section.
 */
namespace Screens
{
	public class Scanner
	{
		public const string ObjectScanner = "ObjectScanner";
	}
}
