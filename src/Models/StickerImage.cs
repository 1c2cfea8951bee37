/*
 * Data record for one sticker image: category, label and url.
 */
namespace Models {
	public class StickerImage {
		public string category;
		public string label;
		public string url;
	}
}
