/*
 * Builds a paged virtual album from a PagesMapping. The factory walks the mapping entries in
 * order, skips entries whose chapter is not listed, and adds one Page per prefab. For each page,
 * it attaches the entry's bookmarks that name that prefab. Page and bookmark order in the result
 * therefore follows mapping order.
 */
using Peldevio.Collections;

namespace Models.VirtualAlbum {
	public class AlbumWithPages
	{
		public AlbumWithPages ()
		{
			this.Pages = new PageList ();
			this.Bookmarks = new Bookmarks ();
		}

		public PageList Pages { get; private set; }

		public Bookmarks Bookmarks { get; private set; }

		public void AddPage(Page page)
		{
			this.Pages.Add (page);
		}

		public void AddBookmark(Bookmark mark) {
			this.Bookmarks.Add (mark);
		}
	}

	public class AlbumWithPagesFactory
	{
		private PagesMapping mapping;
		private List<string> albumChapters;

		public AlbumWithPagesFactory (PagesMapping mapping, List<string> albumChapters)
		{
			this.mapping = mapping;
			this.albumChapters = albumChapters;
		}

		/// <summary>
		/// A new album is built on every read, so repeated reads give separate, equal-content
		/// instances.
		/// </summary>
		public AlbumWithPages AlbumWithPages {
			get {
				var album = new AlbumWithPages ();
				mapping.ForEach (entry => {
					if (!shouldContain (entry)) {
						return;
					}
					entry.PagesPrefabs.ForEach ((prefab, i) => {
						var page = new Page (entry.GroupUid, prefab, entry.ViewClass);
						album.AddPage (page);
						// Every bookmark entry is tested against every page of its entry. For
						// example, prefabs ["a","b"] with one bookmark on "b" yield pages a and b
						// and a single bookmark pointing to page b.
						entry.BookmarkedPages.ForEach (bookmarkEntry => {
							addBookmark (album, prefab, page, bookmarkEntry);
						});
					});
				});
				return album;
			}
		}

		/// <summary>
		/// Chapter matching is exact string containment in the list given to the constructor.
		/// </summary>
		private bool shouldContain(PagesMapping.Entry entry) {
			// We trust the chapters are well formatted - i.e. no empty strings
			// If we have WHITE_LIST a chapter, content should come, so return true.
			return albumChapters.Contains (entry.Chapter);
		}

		private static void addBookmark(AlbumWithPages album, string prefab, Page page, PagesMapping.Entry.BookmarkEntry entry)
		{
			// A bookmark whose prefab names no page in its entry is never added.
			if (entry.PagePrefab != prefab) {
				return;
			}
			var mark = new Bookmark (page, entry.MainUid);
			if (entry.HasHidden) {
				mark.Hides (entry.HiddenUid);
			}
			album.AddBookmark (mark);
		}
	}
}
