/*
 * Holds the main dashboard's scene references, its navigation signals and the main section view.
 * On Awake, MainMapping finds the object tagged "3DAlbum", records its current position as "in"
 * and the marker's position as "out", then parks the album at the out position and scale. MainView
 * attaches the sub views, routes stack, cube and pillar clicks to MainSignals, and builds the in
 * and out transitions. Those transitions tween the album in or out unless TargetState is Album,
 * which MainMediator sets before it switches sections.
 */
using AlbumReward.Views.Main;
using Challenges.Views.Main;
using DG.Tweening;
using Peldevio.Mediation;
using Peldevio.Queues;
using Peldevio.Signals;
using Peldevio.Sections;
using Peldevio.UI;
using Scenes.Dashboard.Views.Main;
using Scenes.Dashboard.Views.Main.Stacks;
using UnityEngine;
using UnityEngine.Playables;
using Utils.CameraHelper;

namespace Scenes.Dashboard.Views
{
	public sealed class MainMapping : ViewMapping
	{
		/// <summary>
		/// Both transitions fade Dialogs[0] and Dialogs[1], so at least two entries are needed.
		/// </summary>
		[Reference(ReferenceType.Required)] public CanvasGroup[] Dialogs;

		[Header("__ Sub components __")]
		[Reference(ReferenceType.Required)] public NavigationMapping NavigationBar;
		[Reference(ReferenceType.Required)] public PacksMapping Packs;
		[Reference(ReferenceType.Required)] public StackMapping SwapStack;
		[Reference(ReferenceType.Required)] public StackMapping TempStack;
		[Reference(ReferenceType.Required)] public AlbumMapping Album;
		[Reference(ReferenceType.Required)] public DailyPacksMapping DailyPacks;
		[Reference(ReferenceType.Required)] public PrefillCodeMapping PrefillCode;
		[Reference(ReferenceType.Required)] public GameObject MagicCube;
		[Reference(ReferenceType.Required)] public GameObject Pillar;
		[Reference(ReferenceType.Required)] public TitlesMapping Titles;
		[Reference(ReferenceType.Required)] public DownloadRewardMapping Reward;

		[Header("__ Bubbles __")]
		[Reference(ReferenceType.Required)] public BubbleMapping ChallengeBubble;
		[Reference(ReferenceType.Required)] public Swap.Views.Main.Bubble.BubbleMapping ReceivedSwapBubble;

		[Header("Virtual Album Animation")]
		[Reference(ReferenceType.Required)] public PlayableDirector directorIn;
		[Reference(ReferenceType.Required)] public PlayableDirector directorOut;
		[Reference(ReferenceType.Required)] public Transform OutMarkerVirtualAlbum;
		/// <summary>
		/// Seconds for the album's move and scale tweens in both directions.
		/// </summary>
		public float TransitionDuration = 0.4f;
		/// <summary>
		/// Delay in the out transition before the album tween and dialog fades start, while the out
		/// director is already playing.
		/// </summary>
		public float AlbumOutTimeOut = 0.2f;
		/// <summary>
		/// Scale the album keeps while parked at the out marker.
		/// </summary>
		public Vector3 OutScale = new Vector3(1.7f, 2f, 1);

		public GameObject VirtualAlbum { get; private set; }
		public Vector3 OutPositionVirtualAlbum { get; private set; }
		public Vector3 InPositionVirtualAlbum { get; private set; }

		void Awake()
		{
			// An object tagged "3DAlbum" must exist and be active, because FindWithTag returns
			// null otherwise and the next line throws.
			VirtualAlbum = GameObject.FindWithTag("3DAlbum");
			InPositionVirtualAlbum = VirtualAlbum.transform.position;
			OutPositionVirtualAlbum = OutMarkerVirtualAlbum.position;
			VirtualAlbum.transform.position = OutPositionVirtualAlbum;
			VirtualAlbum.transform.localScale = OutScale;
			// Only the marker's position is used, so it is hidden after being read.
			OutMarkerVirtualAlbum.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Parameterless signals that views dispatch on clicks and MainMediator maps to navigation
	/// handlers.
	/// </summary>
	public sealed class MainSignals
	{
		public readonly Signal NavSwapStack = new Signal();
		public readonly Signal NavTempStack = new Signal();
		public readonly Signal NavAlbum = new Signal();
		public readonly Signal NavSwapRequests = new Signal();
		public readonly Signal NavSettings = new Signal();
		public readonly Signal NavRules = new Signal();
		public readonly Signal NavTerms = new Signal();
		public readonly Signal NavPrivacyTerms = new Signal();
		public readonly Signal NavPrizes = new Signal();
		public readonly Signal NavCredits = new Signal();
		public readonly Signal NavCollectorsTeam = new Signal();
		public readonly Signal NavRanking = new Signal();
		public readonly Signal NavDownloadWallpaper = new Signal();
		public readonly Signal NavOpenPack = new Signal();
		public readonly Signal NavExecuteSwap = new Signal();
		public readonly Signal NavShareAlbumProgress = new Signal();
		public readonly Signal NavMagicCube = new Signal();
		public readonly Signal NavPillar = new Signal();
		public readonly Signal NavChallenges = new Signal();
		public readonly Signal NavProfile = new Signal();
		public readonly Signal DirectEnterCode = new Signal();
		public readonly Signal NavConnect = new Signal();
		public readonly Signal NavFaq = new Signal();
	}
	
	public class MainView : SectionView
	{
		/// <summary>
		/// Tells the transitions where navigation is heading; Album leaves the album object where
		/// it is.
		/// </summary>
		public enum State
		{
			Standard,
			Album,
			MagicCube
		}

		private MainMapping ui;

		/// <summary>
		/// Stays true once the album has moved in, so repeated in transitions do not move it again.
		/// The out transition clears it unless it is heading to Album.
		/// </summary>
		public bool albumIn = false;

		[Inject] public MainSignals Signals { get; set;}
		[Inject] public ICameraMan CameraMan { get; set; }
		public State TargetState { get; set; }

		public override void Init()
		{
			ui = gameObject.GetComponent<MainMapping>();
			TargetState = State.Standard;

			ui.NavigationBar.AddView<NavigationView>();
			ui.Packs.AddView<PacksView>();
			ui.TempStack.AddView<TempStackView>();
			ui.SwapStack.AddView<SwapStackView>();
			ui.DailyPacks.AddView<DailyPacksView>();
			ui.PrefillCode.AddView<PrefillCodeView>();
			ui.Album.AddView<AlbumView>();
			ui.Titles.AddView<TitlesView>();
			ui.Reward.AddView<DownloadRewardView>();

			ui.ChallengeBubble.AddView<BubbleView>();
			ui.ReceivedSwapBubble.AddView<Swap.Views.Main.Bubble.BubbleView>();

			// The whole stack objects are click targets, not just their contents.
			ui.TempStack.gameObject.DetectClick(Signals.NavTempStack.Dispatch);
			ui.SwapStack.gameObject.DetectClick(Signals.NavSwapStack.Dispatch);
			ui.MagicCube.DetectClick(Signals.NavMagicCube.Dispatch);
			ui.Pillar.DetectClick(Signals.NavPillar.Dispatch);
		}

		protected override IQueueable GetInTransition()
		{
			// Stops the out timeline so it does not keep playing while the section enters.
			ui.directorOut.Stop();
			var albumSequence = DOTween.Sequence();
			var albumSequenceDelay = 0f;
            
			// Album moves in only when not heading to Album and not already in. After leaving for
			// the album, albumIn is still true, so returning does not replay the move.
			if (TargetState != State.Album)
			{
				if (albumIn == false)
				{
					albumIn = true;
					albumSequence.Insert(albumSequenceDelay, ui.VirtualAlbum.transform.DOMove(ui.InPositionVirtualAlbum, ui.TransitionDuration, false));
					albumSequence.Insert(albumSequenceDelay, ui.VirtualAlbum.transform.DOScale(Vector3.one, ui.TransitionDuration).SetEase(Ease.InQuart));
				}

			}
			
			// Parallel steps: dialogs are set to alpha 0 and faded in over 0.3 s, the camera is
			// enabled and fades to "Desk" over 1.5 s, and the album tween runs.
			return Q.Parallel(
				Q.Delegation(() => { foreach (var d in ui.Dialogs) d.alpha = 0; }),
				CameraMan.EnableCamera(), 
				CameraMan.FadeTo("Desk", 1.5f),
				global::Peldevio.Sections.CanvasGroupTransitions.Fade.In(ui.Dialogs[0], 0.3f),
				global::Peldevio.Sections.CanvasGroupTransitions.Fade.In(ui.Dialogs[1], 0.3f),
				Q.Tween(albumSequence)
			);
		}

		protected override IQueueable GetOutTransition()
		{
			// Stops the in timeline before the out timeline plays.
			ui.directorIn.Stop();
			var albumSequence = DOTween.Sequence();
			var albumSequenceDelay = 0f;

			// When leaving for Album, the album stays in place and albumIn stays true.
			if (TargetState != State.Album)
			{
				albumIn = false;
				albumSequence.Insert(albumSequenceDelay, ui.VirtualAlbum.transform.DOMove(ui.OutPositionVirtualAlbum, ui.TransitionDuration, false).SetEase(Ease.InQuart));
				albumSequence.Insert(albumSequenceDelay, ui.VirtualAlbum.transform.DOScale(ui.OutScale, ui.TransitionDuration));
			}
			// The out director starts at once; after AlbumOutTimeOut (0.2 s by default), the album
			// tween and both 0.3 s dialog fades run together.
			return Q.Parallel(
				new DirectorPlayer(ui.directorOut),
				Q.Script(
					Q.Timeout(ui.AlbumOutTimeOut),
					Q.Parallel(
						Q.Tween(albumSequence),
						global::Peldevio.Sections.CanvasGroupTransitions.Fade.Out(ui.Dialogs[0], 0.3f),
						global::Peldevio.Sections.CanvasGroupTransitions.Fade.Out(ui.Dialogs[1], 0.3f)
					)
				)
			);
		}
	}
}
