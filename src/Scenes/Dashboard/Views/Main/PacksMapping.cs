/*
 * Holds the scene references and tuning values for the packs sub-section, plus the mediator that
 * keeps PacksView in step with the pack amount from PackController. Prepare sets the pack count
 * without animation, and later changes to the amount field trigger the animated update. The view's
 * open-pack signal becomes the main navigation's open-pack signal. TransitionFactory reads the
 * marker arrays, durations and eases defined here.
 */
using Controllers;
using DG.Tweening;
using Peldevio.Particles;
using Peldevio.Sections;
using Peldevio.UI;
using Scenes.Dashboard.Views.VirtualMagicCube.MagicCube;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Scenes.Dashboard.Views.Main.Packs;
using UnityEngine.SceneManagement;
using Peldevio.Collections.LongList;
using Peldevio.Collections;
using Peldevio.Mediation;

namespace Scenes.Dashboard.Views.Main {
    public sealed class PacksMapping : ViewMapping {
		[Header("___ Backgrounds ___")]
		[Reference(ReferenceType.Required)] public CanvasGroup BackgroundFor1;
		[Reference(ReferenceType.Required)] public CanvasGroup BackgroundFor2;
		[Reference(ReferenceType.Required)] public CanvasGroup BackgroundForMore;

		[Header("___ Packs ___")]
		[Reference(ReferenceType.Required)] public GameObject PackArea;
		[Reference(ReferenceType.Required)] public GameObject PackPrefab;

		[Header("___ Magic Cube ___")]
		[Reference(ReferenceType.Required)] public MagicCubePlayer CubeBgPlayer;

		[Header("___ Animation Markers ___")]
		[Reference(ReferenceType.Required)] public Transform ShowHolder;
		[Reference(ReferenceType.Required)] public Transform StartMarker;
		/// <summary>
		/// Show and transition markers are chosen by list index modulo their length. In and Out
		/// markers are chosen by pack index, clamped to the last entry.
		/// </summary>
		[Reference(ReferenceType.Required)] public Transform[] ShowMarkers;
		[Reference(ReferenceType.Required)] public Transform[] TweenToStackTransitionMarkers;
		[Reference(ReferenceType.Required)] public Transform[] InMarkers;
		[Reference(ReferenceType.Required)] public Transform[] OutMarkers;

		[Header("___  ___")]
		[Reference(ReferenceType.Required)] public DecorMapping PackOutDecor;
		[Reference(ReferenceType.Required)] public TMP_Text PackAmount;

		[Header("__ Has no packs __")]
		[Reference(ReferenceType.Required)] public CanvasGroup NoPackWrapper;

		/// <summary>
		/// Values used as tween durations are in seconds. OutOfCubeDuration, FadeInDuration and
		/// intoStackDuration drive the tweens in TransitionFactory.
		/// </summary>
		public float outOfCubeTimeout = 0.4f;
		public float OutOfCubeDuration = 0.5f;
		public float FadeInDuration = 0.1f;
		public float TimeoutBetweenTweens = 0.1f;
		public float ShowTime = 1f;

		public float intoStackDuration = 0.8f;
		public float intoStackHolderTimeout = 0.3f;
		public float updateStackBackgroundTimeout = 0.6f;

		/// <summary>
		/// Eases for the first and second legs of TransitionFactory.TweenToStack.
		/// </summary>
		public Ease ToTransitionEase = Ease.InQuad;
		public Ease ToStackEase = Ease.Linear;
		
		public float CloseCubeTimeout = 0.2f;

		public MagicCubeView CubeView { get; private set; }
		
		/// <summary>
		/// An active object tagged MagicCube must exist when Awake runs, otherwise FindWithTag
		/// yields null and GetComponent fails.
		/// </summary>
		private void Awake() {
			CubeView = GameObject.FindWithTag("MagicCube").GetComponent<MagicCubeView>();
		}
	}
	
	public class PacksMediator : SubSectionMediator {
		[Inject]
		public PacksView view { get; set; }

		[Inject]
		public PackController PackController { get; set; }

		[Inject]
		public ISwitcher Switcher { get; set; }

		[Inject]
		public MainSignals Signals { get; set; }

		public override ISubSectionView SubSectionView {
			get { return view; }
		}

		protected override void Init() {
			EarlyListeners.Register(
				PackController.Info.ChangeSignal,
				changes => {
					// Only amount changes refresh the view; other fields in the change set are
					// ignored.
					if (changes.Has("amount")) {
						updatePackView();
					}
				}
			);

			Listeners.Register(view.OpenPackSignal, onTryToOpenPack);
		}

		protected override void Prepare() {
			view.UpdatePacks(PackController.Info.Amount);
		}

		private void updatePackView() {
			view.UpdatePacksAnimated(PackController.Info.Amount);
		}

		private void onTryToOpenPack() {
			Signals.NavOpenPack.Dispatch();
		}
	}
}
