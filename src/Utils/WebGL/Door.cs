/*
 * Nineteen string constants naming views to open. Each value is its field name in lowercase with
 * underscores between words; for example, AlbumCompletedContent becomes album_completed_content.
 */
namespace Utils.WebGL
{
	public static class Door
	{
		public const string Rules = "rules";
		public const string Prizes = "prizes";
		public const string Terms = "terms";
		public const string Credits = "credits";
		public const string AlbumCompletedContent = "album_completed_content";
		public const string HallOfFame = "hall_of_fame";
		public const string EditProfile = "edit_profile";
		public const string EditPassword = "edit_password";
		public const string Ranking = "ranking";
		public const string InviteToTeam = "invite_to_team";
		public const string ShareViaMail = "share_via_mail";
		public const string ShareViaSocialMedia = "share_via_social_media";
		public const string ChallengeHistory = "challenge_history";
		/// <summary>
		/// Ingame counts as one word, so the value has no underscore between in and game.
		/// </summary>
		public const string AddIngameFriend = "add_ingame_friend";
		public const string Newsletter = "newsletter";
		public const string PublicProfile = "public_profile";
		public const string Faq = "faq";
		public const string Connect = "connect";
		public const string ScanContentInfo = "scan_content_info";
	}
}
