using Models;
using Peldevio.Collections;

namespace Swap.Models
{
	/// <summary>
	/// A swap another collector made with the user: the sticker ids each side gives. The uid names
	/// it when it is executed.
	/// </summary>
	public class SwapInfo
	{
		public string uid;
		public List<long> given;
		public List<long> received;
		public UserInfo myself;
		public UserInfo trading_partner;
	}
}
