/*
 * Scan result from the server, valid only when both uid and context are non-empty.
 */
namespace Scanner.Models
{
	public class ScanObject
	{
		public ScanObject ()
		{
		}

		public string uid { get; set; }

		public string context { get; set; }

		public bool IsValid { 
			get {
				return !string.IsNullOrEmpty (uid) && !string.IsNullOrEmpty (context);
			}
		}
	}
}
