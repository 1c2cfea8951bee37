/*
 * Ordered pages with navigation to the next and previous page.
 */
using Peldevio.Collections;

namespace Models.VirtualAlbum {
	public class PageList : List<Page>
	{
		public Page NextPage(Page page)
		{
			int idx = IndexOf (page);
			// Returns null at the last page and for a page not in the list, because IndexOf gives
			// -1.
			if (idx >= 0 && (idx < Count - 1)) {
				return this [idx + 1];			
			}
			return null;
		}

		public Page PreviousPage(Page page)
		{
			int idx = IndexOf (page);
			if (idx > 0 && (idx < Count)) {
				return this [idx - 1];
			}
			return null;
		}

		public bool PageFollowsPage(Page pageA, Page pageB)
		{
			var idxPageA = IndexOf (pageA);
			var idxPageB = IndexOf (pageB);
			// A page missing from the list has index -1, so it precedes every listed page.
			return idxPageA > idxPageB;
		}
	}
}
