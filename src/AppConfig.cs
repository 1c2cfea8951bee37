/*
 * Holds the app's fixed settings as constants and static fields, grouped in nested static classes
 * by feature. The static constructor creates the build service and registers one build config
 * named "production", whose debug flag is read from Unity's Debug.isDebugBuild when the class is
 * first used. VirtualAlbum.Album.Mapping lists the album's page entries in display order.
 * OfflineMode.Chapters reads chapters from that list by position, so the two must change together.
 * Several group codes repeat across sections, such as the swap exclusions and the page entries.
 */
using System.Collections.Generic;

using Peldevio.Build;

using UnityEngine;

using Models;

public static class AppConfig {
	/// <summary>
	/// Readonly and assigned only in the static constructor, so it is set before any AppConfig
	/// member can be read.
	/// </summary>
	public static readonly Peldevio.Build.IBuildService Build;
	public static readonly SoftwareVersion Version = new SoftwareVersion("2.4.0");
	public const string BundleIdentifier = "com.tormetro.stickeralbum.android";
	public const string AppName = "Sticker Album";
	public const string AppIcon = "Assets/Icons/app-icon.png";
	/// <summary>
	/// Six entries, each the same AppIcon path; unlike the constants around it, this array field is
	/// neither const nor readonly.
	/// </summary>
	public static
	string[] AndroidAppIconSet = new string[]{
		AppIcon,
		AppIcon,
		AppIcon,
		AppIcon,
		AppIcon,
		AppIcon,
	};

	public const string iOSDeveloperTeam = "YOUR_IOS_TEAM_ID";
	public const string UrlScheme = "fifastwc";
	public const string UrlSchemeHttp = "http";
	public const string UrlSchemeHttps = "https";
	public const string UrlDeeplinkHost = "stickeralbum.example";

	/// <summary>
	/// Field initializers such as Version run before this body; Debug.isDebugBuild is sampled once
	/// here, so the registered config keeps the value of the running player.
	/// </summary>
	static AppConfig(){
		// Setup all available build-types
		Build = new AppBuildService();
		Build.RegisterConfig(new AppBuildConfig(
			"production",
			"https://stickeralbum.example",
			Debug.isDebugBuild
		));
	}

	public static class Account {
	  public static bool UseAutoLogin = true;
	}

	public static class Achievements{
		public static readonly string[] TypesWithConfetti = new string[]{ "level_up", "album_teams", "album_completed", "group_completed" };
	}

	public static class I18n {
		public const string BabelProject = "fifastwc2018";
		public const string DefaultLocale = "en";

		/// <summary>
		/// Codes are plain two-letter forms except pt_BR, which carries a region after an
		/// underscore; DefaultLocale "en" is also in this list.
		/// </summary>
		public static readonly string[]
		iOSNativeLocales = new string[]{
			"en",
			"de",
			"es",
			"fr",
			"it",
			"ru",
			"pt_BR",
		};
	}

	public static class SwapRequests {
		public const int MaxSwapRequests = 3;
		public const int MaxStickers = 5;
		public const int MaxGroups = 3;

		/// <summary>
		/// These codes match the second argument of the L-prefixed and CFS entries in
		/// VirtualAlbum.Album.Mapping, so a renamed group must be changed in both places.
		/// </summary>
		public static readonly string[]
		NotSwappableGroupUids = new string[]{
			"CFS",
			"LMEX",
			"LCHE",
			"LPOL",
			"LAUT",
		};
	}

	public static class Stacks {
		/// <summary>
		/// Gluing and receiving both use the Temp stack, while swap requests draw from the Swap
		/// stack.
		/// </summary>
		public static readonly Models.StackType GlueIntoAlbumFrom = Models.StackType.Temp;
		public static readonly Models.StackType CreateSwapRequestsFrom = Models.StackType.Swap;
		public static readonly Models.StackType AddReceivedStickersTo = Models.StackType.Temp;
	}

	public static class VirtualAlbum {
		public static class Album {
			public static readonly string[] Positions = new string[]{"fix"};
			
			public const int GroupOffset = 200;

			public const int PositionOffset = 100;

			/// <summary>
			/// Builds the standard two-page entry from one code: "RUS" gives Entry("rus", "RUS",
			/// ["RUS_a", "RUS_b"]) with a visible bookmark "RUS" on page "RUS_a". ToLowerInvariant
			/// keeps the first argument independent of the current culture.
			/// </summary>
			private static Models.VirtualAlbum.PagesMapping.Entry createRegularDoublePage(string groupUid){
				const string a = "_a";
				const string b = "_b";
				return new Models.VirtualAlbum.PagesMapping.Entry(groupUid.ToLowerInvariant(), groupUid, new string[]{ groupUid+a, groupUid+b }).AddBookmark(groupUid, groupUid+a);
			}
			
			/// <summary>
			/// Order matters: Intro is index 0, the 32 countries 1 to 32, LMEX, LCHE, LPOL and LAUT
			/// 33 to 36, then update_set 37, eldalix_back_coke_front 38, fan 39, achievements 40
			/// and trophy_tour 41. Update spans 16 pages with a hidden bookmark on every second
			/// page (Update_1 on a through Update_8 on o), fan has only hidden bookmarks, and
			/// achievements uses its own view class.
			/// </summary>
			public static readonly Models.VirtualAlbum.PagesMapping Mapping = new Models.VirtualAlbum.PagesMapping(){
				createRegularDoublePage("Intro"),
				createRegularDoublePage("RUS"),
				createRegularDoublePage("KSA"),
				createRegularDoublePage("EGY"),
				createRegularDoublePage("URU"),
				createRegularDoublePage("POR"),
				createRegularDoublePage("ESP"),
				createRegularDoublePage("MAR"),
				createRegularDoublePage("IRN"),
				createRegularDoublePage("FRA"),
				createRegularDoublePage("AUS"),
				createRegularDoublePage("PER"),
				createRegularDoublePage("DEN"),
				createRegularDoublePage("ARG"),
				createRegularDoublePage("ISL"),
				createRegularDoublePage("CRO"),
				createRegularDoublePage("NGA"),
				createRegularDoublePage("BRA"),
				createRegularDoublePage("SUI"),
				createRegularDoublePage("CRC"),
				createRegularDoublePage("SRB"),
				createRegularDoublePage("GER"),
				createRegularDoublePage("MEX"),
				createRegularDoublePage("SWE"),
				createRegularDoublePage("KOR"),
				createRegularDoublePage("BEL"),
				createRegularDoublePage("PAN"),
				createRegularDoublePage("TUN"),
				createRegularDoublePage("ENG"),
				createRegularDoublePage("POL"),
				createRegularDoublePage("SEN"),
				createRegularDoublePage("COL"),
				createRegularDoublePage("JPN"),
				new Models.VirtualAlbum.PagesMapping.Entry("lmex", "LMEX", new string[]{ "LMEX_a", "LMEX_b" })
					.AddBookmark("LMEX", "LMEX_a"),
				new Models.VirtualAlbum.PagesMapping.Entry("lche", "LCHE", new string[]{ "LCHE_a", "LCHE_b" })
					.AddBookmark("LCHE", "LCHE_a"),
				new Models.VirtualAlbum.PagesMapping.Entry("lpol", "LPOL", new string[]{ "LPOL_a", "LPOL_b" })
				   	.AddBookmark("LPOL", "LPOL_a"),
				new Models.VirtualAlbum.PagesMapping.Entry("laut", "LAUT", new string[]{ "LAUT_a", "LAUT_b" })
				   	.AddBookmark("LAUT", "LAUT_a"),
				new Models.VirtualAlbum.PagesMapping.Entry("update_set", "Update", new string[]{ "Update_a", "Update_b",
					"Update_c", "Update_d", "Update_e", "Update_f", "Update_g", "Update_h", "Update_i", "Update_j", "Update_k",
					"Update_l", "Update_m", "Update_n", "Update_o", "Update_p" })
					.AddBookmark("Update", "Update_a")
					.AddHiddenBookmark("Update", "Update_1", "Update_a")
					.AddHiddenBookmark("Update", "Update_2", "Update_c")
					.AddHiddenBookmark("Update", "Update_3", "Update_e")
					.AddHiddenBookmark("Update", "Update_4", "Update_g")
					.AddHiddenBookmark("Update", "Update_5", "Update_i")
					.AddHiddenBookmark("Update", "Update_6", "Update_k")
					.AddHiddenBookmark("Update", "Update_7", "Update_m")
					.AddHiddenBookmark("Update", "Update_8", "Update_o"),
				new Models.VirtualAlbum.PagesMapping.Entry("eldalix_back_coke_front", "CFS", new string[]{ "ELDALIX_BACK_COKE_FRONT_a", "ELDALIX_BACK_COKE_FRONT_b" })
					.AddBookmark("CFS", "ELDALIX_BACK_COKE_FRONT_a"),
				new Models.VirtualAlbum.PagesMapping.Entry("fan", "CFS", new string[]{ "CFS_a", "CFS_b", "CFS_c", "CFS_d" })
					.AddHiddenBookmark("CFS", "CFS_1", "CFS_a")
					.AddHiddenBookmark("CFS", "CFS_2", "CFS_c"),
				new Models.VirtualAlbum.PagesMapping.Entry("achievements", "achievements", new string[]{ "ACH_a", "ACH_b" })
					.AddBookmark("achievements", "ACH_a")
					.OverrideViewClass<Scenes.Dashboard.Views.VirtualAlbum.Album.Pages.AchievementPage.AchievementPageView>(),
				new Models.VirtualAlbum.PagesMapping.Entry("trophy_tour", "Trophy", new string[]{ "Trophy_a", "Trophy_b", "Trophy_c", "Trophy_d" })
					.AddBookmark("Trophy", "Trophy_a")
					.AddHiddenBookmark("Trophy", "Trophy_1", "Trophy_a")
					.AddHiddenBookmark("Trophy", "Trophy_2", "Trophy_c")

			};
		}
	}

	public static class OfflineMode {
		public const bool Enabled = true;

		/// <summary>
		/// GetRange(0, 33) takes indices 0 to 32, GetRange(37, 3) takes 37 to 39 and GetRange(41,
		/// 1) takes 41, so entries 33 to 36 and 40 are left out. Inserting or removing a Mapping
		/// entry ahead of these indices shifts every range. Reading Mapping here makes the Album
		/// class initialize first.
		/// </summary>
		public static Peldevio.Collections.List<string> Chapters = Peldevio.Collections.List<string>.Combine(
			// 0-32: All general countries + Intro
			new Peldevio.Collections.List<string>(AppConfig.VirtualAlbum.Album.Mapping.GetRange(index : 0, count : 33).ConvertAll<string>( delegate(Models.VirtualAlbum.PagesMapping.Entry entry) { return entry.Chapter; } )),
			// 37-39: Update set, back cover and fan pages
			new Peldevio.Collections.List<string>(AppConfig.VirtualAlbum.Album.Mapping.GetRange(37, 3).ConvertAll<string>(delegate (Models.VirtualAlbum.PagesMapping.Entry entry) { return entry.Chapter; })),
			// 41: Trophy tour
			new Peldevio.Collections.List<string>(AppConfig.VirtualAlbum.Album.Mapping.GetRange(41, 1).ConvertAll<string>(delegate (Models.VirtualAlbum.PagesMapping.Entry entry) { return entry.Chapter; }))
		);
	}

	public static class Airbrake {
		public const string Host = "errbit.example";
		/// <summary>
		/// Host holds no scheme, and Path is kept separate; SSL is its own flag.
		/// </summary>
		public const string Path = "/notifier_api/v2/notices";
		public const string ApiKey = "YOUR_AIRBRAKE_API_KEY";
		public const bool SSL = true;
		public const string Environment = "fifastwc-unity";
	}

	public static class Assets {
		public const string ManifestFile = "manifest_update.json";
		public const string StickerConfigFile = "config.json";

		public const string BundleExtension = ".unity3d";
		public const string FallbackTexturePath = "Textures/FileNotFound";

		public static class Paths {
			/// <summary>
			/// Each path ends in a slash, so a file name can be appended directly: config +
			/// StickerConfigFile gives "config/config.json".
			/// </summary>
			public const string
				babel = "babel/",
				config = "config/",
				images = "unitybundles/stickers/"
			;
		}
	}

	public static class Credits {
		public const string CalvorioLink = "https://www.developer.example";
		public const string SponsorLink = "http://www.sponsor.example";
		public const string EldalixLink = "http://www.publisher.example";
	}

	public static class DeviceSettings {
		/// <summary>
		/// The value that keeps the screen from dimming.
		/// </summary>
		public const int ScreenSleepTimeout = UnityEngine.SleepTimeout.NeverSleep;
		public const int HighResolutionLimit = 1200;
	}

	public static class TormetroB2C {
		public const string RedirectUri = "msalYOUR_CLIENT_ID";
	}

	public static class Push {
		public const string FCMSenderID = "YOUR_FCM_SENDER_ID";
	}

	public static class RestfulApi {
		/// <summary>
		/// A relative segment with a trailing slash and no leading one.
		/// </summary>
		public const string Endpoint = "mobile/";
	}

	public static class Tracking {
		public const string GoogleAnalyticsId = "YOUR_GOOGLE_ANALYTICS_ID";
	}

	public static class WebViews {
		/// <summary>
		/// Same address as the base URL registered for the production build in the static
		/// constructor.
		/// </summary>
		public const string FallbackUrl = "https://stickeralbum.example";
	}
}
