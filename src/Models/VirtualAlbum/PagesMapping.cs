/*
 * Configures the virtual album as a list of entries. Each entry ties a chapter and group to its
 * page prefabs, its bookmarks and the view type used for its pages. The builder methods return the
 * entry itself so calls can be chained. AlbumWithPagesFactory reads these entries to build pages
 * and bookmarks.
 */
using System;
using Peldevio.Collections;

namespace Models.VirtualAlbum {
	public class PagesMapping : List<PagesMapping.Entry>
	{
		public class Entry {
			public Entry(string chapter, string groupUid, params string[] pagesPrefabs) {
				// Zero prefabs and an odd count throw different messages. For example, 3 prefabs
				// fail the second check.
				if (pagesPrefabs.Length == 0) {
					throw new ArgumentException ("You need at least one prefab per PageMapping.Entry");
				}
				if ((pagesPrefabs.Length % 2) != 0) {
					throw new ArgumentException ("You must specify multiple of 2 prefabs per group");
				}

				this.Chapter = chapter;
				this.GroupUid = groupUid;
				this.PagesPrefabs = new List<string> (pagesPrefabs);
				this.BookmarkedPages = new List<BookmarkEntry> ();
				// Defaults to PageView. OverrideViewClass replaces it for this entry only.
				this.ViewClass = typeof(Scenes.Dashboard.Views.VirtualAlbum.Album.Pages.PageView);
			}

			public string Chapter { get; private set; }
			public string GroupUid { get; private set; }
			public List<string> PagesPrefabs { get; private set; }
			public List<BookmarkEntry> BookmarkedPages { get; private set; }

			public Type ViewClass { get; private set; }

			/// <summary>
			/// Returning the entry lets bookmarks be chained after construction. pagePrefab must
			/// equal one of PagesPrefabs for the factory to attach the bookmark.
			/// </summary>
			public Entry AddBookmark(string uid, string pagePrefab) {
				this.BookmarkedPages.Add(new BookmarkEntry(uid, pagePrefab));
				return this;
			}

			public Entry AddHiddenBookmark(string mainUid, string hiddenUid, string pagePrefab) {
				this.BookmarkedPages.Add(new BookmarkEntry(mainUid, pagePrefab, hiddenUid));
				return this;
			}

			/// <summary>
			/// The constraint limits overrides to IPageView types.
			/// </summary>
			public Entry OverrideViewClass<T>() where T : Scenes.Dashboard.Views.VirtualAlbum.Album.Pages.IPageView {
				ViewClass = typeof(T);
				return this;
			}
			 
			public sealed class BookmarkEntry {
				public BookmarkEntry(string mainUid, string pagePrefab, string hiddenUid = null) {
					this.MainUid = mainUid;
					this.PagePrefab = pagePrefab;
					this.HiddenUid = hiddenUid;
				}

				public string MainUid { get; private set; }
				public string PagePrefab { get; private set; }
				public string HiddenUid { get; private set; }
				/// <summary>
				/// Null and empty hidden uids both mean no hidden bookmark.
				/// </summary>
				public bool HasHidden { get { return !string.IsNullOrEmpty(HiddenUid); } }
			}
		}
	}
}
