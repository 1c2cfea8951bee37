/*
 * Copies a reason and countdown seconds from a dictionary; the countdown entry must be a boxed
 * long.
 */
using Peldevio.Collections;
namespace Models
{
	public class WaitForPackInfo
	{
		public WaitForPackInfo(Dictionary<string, object> Data)
		{
			this.Reason = Data["reason"] as string;
			this.CountdownSeconds = (long) Data["countdown_seconds"];
		}

		public string Reason { get; set; }

		public long CountdownSeconds { get; set; }
	}
}
