/*
 * Marks a page under a main uid and optionally a hidden uid, and matches lookups against either
 * one.
 */
namespace Models.VirtualAlbum {
	public class Bookmark
	{
		string hiddenUid;

		public Bookmark(Page page, string mainUid)
		{
			this.Page = page;
			MainUid = mainUid;
			hiddenUid = null;
		}

		public string MainUid { get; private set; }

		public Page Page { get; private set; }

		public bool Hidden { get { return ! string.IsNullOrEmpty (hiddenUid); } }

		/// <summary>
		/// Passing null or an empty string turns the hidden uid off again.
		/// </summary>
		public void Hides(string hiddenUid) {
			this.hiddenUid = hiddenUid;
		}

		public bool Matches(string uid) {
			// The hidden uid is compared only when it is non-empty, so a null uid can't match an
			// unset hidden uid.
			return string.Equals (MainUid, uid) || (Hidden && string.Equals (hiddenUid, uid));
		}
	}
}
