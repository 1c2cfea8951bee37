using Controllers;
using Peldevio.Mediation;
using Peldevio.UI;
using Scenes.Dashboard.Views;
using UnityEngine.UI;

namespace AlbumReward.Views.Main
{
	public sealed class DownloadRewardMapping : ViewMapping
	{
		[Reference(ReferenceType.Required)] public Button Download;
	}

	/// <summary>
	/// Offers the reward for a completed album, the wallpaper download, and only once the album is
	/// complete.
	/// </summary>
	public sealed class DownloadRewardView : View
	{
		[Inject] public MainSignals Signals { get; set; }
		[Inject] public IOwnUserInfoController OwnUserInfoController { get; set; }

		private DownloadRewardMapping ui;

		[PostConstruct]
		public void PostConstruct()
		{
			ui = GetComponent<DownloadRewardMapping>();
			ui.Download.DetectClick(Signals.NavDownloadWallpaper.Dispatch);
			OwnUserInfoController.OwnUserInfoUpdated.AddListener(fill);
			fill();
		}

		private void fill()
		{
			ui.ActiveSelf = OwnUserInfoController.OwnUserInfo.album_completion_perc >= 100;
		}
	}
}
