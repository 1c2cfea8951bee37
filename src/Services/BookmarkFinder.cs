using Models;

namespace Services
{
	/// <summary>
	/// Every sticker group has an album bookmark under its uid, at the group's first spread.
	/// </summary>
	public class BookmarkFinder : IBookmarkFinder
	{
		public string UidForSticker(Sticker sticker)
		{
			return sticker.group_uid;
		}
	}
}
