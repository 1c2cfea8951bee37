using Peldevio.Collections;

namespace Swap.Models
{
	/// <summary>
	/// Stickers given on top of a swap; the type (such as "fansticker") names its texts.
	/// </summary>
	public class SwapBonus
	{
		public string type;
		public List<long> sticker_ids;
	}
}
