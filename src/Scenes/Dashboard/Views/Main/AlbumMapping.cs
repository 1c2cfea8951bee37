/*
 * Holds the album button's references and shows the completion percentage, which is refreshed on
 * every own-user-info update.
 */
using Controllers;
using Peldevio.Mediation;
using Peldevio.UI;
using TMPro;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.Main
{
	public sealed class AlbumMapping : ViewMapping
	{
		[Reference(ReferenceType.Required)] public Button Open;
		[Reference(ReferenceType.Required)] public TMP_Text Progress;
	}

	/// <summary>
	/// Shows how much of the album the user has collected; a tap opens the album.
	/// </summary>
	public sealed class AlbumView : View
	{
		[Inject] public MainSignals Signals { get; set; }
		[Inject] public IOwnUserInfoController OwnUserInfoController { get; set; }

		private AlbumMapping ui;

		[PostConstruct]
		public void PostConstruct()
		{
			ui = GetComponent<AlbumMapping>();
			ui.Open.DetectClick(Signals.NavAlbum.Dispatch);
			// Listening first keeps the label in step with later updates, and the fill right after
			// covers the info already loaded.
			OwnUserInfoController.OwnUserInfoUpdated.AddListener(fill);
			fill();
		}

		private void fill()
		{
			// A completion of 40 shows as "40%"; the value is printed as is, with no rounding or
			// clamping.
			ui.Progress.text = OwnUserInfoController.OwnUserInfo.album_completion_perc + "%";
		}
	}
}
