/*
 * Contract that returns a string uid for a given sticker.
 */
using Models;

namespace Services
{
	public interface IBookmarkFinder
	{
		string UidForSticker(Sticker sticker);
	}
}
