/*
 * Ordered bookmarks with lookup by uid and navigation to neighbouring bookmarks.
 */
using Peldevio.Collections;

namespace Models.VirtualAlbum {
	public sealed class Bookmarks : List<Bookmark>
	{
		public Bookmark Find(string uid)
		{
			return Find((Bookmark item) => {
				return item.Matches(uid);
			});
		}

		public Bookmark NextBookmark(Bookmark mark)
		{
			var idx = IndexOf (mark);
			// Returns null for the last bookmark and for one not in the list, because IndexOf
			// gives -1.
			if (idx >= 0 && (idx < Count - 1)) {
				return this [idx + 1];			
			}
			return null;
		}

		public Bookmark PreviousBookmark(Bookmark mark)
		{
			var idx = IndexOf (mark);
			if (idx > 0 && (idx < Count)) {
				return this [idx - 1];
			}
			return null;
		}

		public bool BookmarkFollowsBookmark(Bookmark markA, Bookmark markB)
		{
			var idxMarkA = IndexOf (markA);
			var idxMarkB = IndexOf (markB);
			// A mark missing from the list has index -1. For example, markA at 0 and a missing
			// markB gives true.
			return idxMarkA > idxMarkB;
		}
	}
}
