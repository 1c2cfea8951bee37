/*
 * Data record for a user's public profile: identifiers, display label, avatar and flag images,
 * album progress counts, level and guest status.
 */
namespace Models
{
	public class UserInfo {
		public UserInfo () { }

		public string uid { get; set; }
		public string profile_uid { get; set; }
		public string label { get; set; }
		public string avatar_url { get; set; }
		public string flag_url { get; set; }
		public long album_completion_perc { get; set; }
		public long album_collected_stickers { get; set; }
		public long album_total_stickers { get; set; }
		public long user_level { get; set; }
		public bool guest { get; set; }
	}
}
