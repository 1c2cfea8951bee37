/*
 * Data records for a sticker's statistics page: an unlock state and prize, image and statistic
 * entries, and optional large-image and external-stats links.
 */
using System.Text;
using Peldevio.Collections;

namespace Models {
	public class StickerStatistic {
		public string category;
		public string key;
		public string value;
	}

	public class StickerStats {
		public bool unlocked { get; set; }
		public long unlock_prize { get; set; }
		public List<StickerImage> images { get; set; }
		public List<StickerStatistic> statistics { get; set; }
		public string large_image_url { get; set; }
		public string external_stats_url { get; set; }

		/// <summary>
		/// Null and empty URLs both count as absent.
		/// </summary>
		public bool HasLargeImage { get { return ! string.IsNullOrEmpty (large_image_url); } }
		public bool HasExternalStats { get { return ! string.IsNullOrEmpty (external_stats_url); } }

		/// <summary>
		/// Lists unlocked state, prize and each image's label and url. Statistics and URLs are left
		/// out, and images must not be null because it is iterated directly.
		/// </summary>
		public override string ToString ()
		{
			var sb = new StringBuilder ("<StickerStats ");
			sb.Append (unlocked ? "unlocked" : "not-unlocked");
			sb.Append (" unlock_prize: ").Append (unlock_prize.ToString ());
			sb.Append (" Images: [");
			images.ForEach ((StickerImage image) => {
				sb.Append ("<StickerImage ").Append (image.label).Append (" -> ").Append (image.url).Append (">");
			});
			sb.Append ("]>");
			return sb.ToString ();
		}
	}
}
