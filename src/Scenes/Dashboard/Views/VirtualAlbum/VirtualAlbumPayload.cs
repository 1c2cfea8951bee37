using System;

namespace Scenes.Dashboard.Views.VirtualAlbum
{
    /// <summary>
    /// Optional section data; with no bookmark uid, or an empty one, the album opens at its first
    /// bookmark.
    /// </summary>
    public sealed class VirtualAlbumPayload
    {
        public VirtualAlbumPayload() {}

        public VirtualAlbumPayload(String bookmark)
        {
            Bookmark = bookmark;
        }

        public String Bookmark { get ; private set; }

        public Boolean HasBookmark
        {
            get { return !string.IsNullOrEmpty(Bookmark); }
        }
    }
}
