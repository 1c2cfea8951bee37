/*
 * Turns the main view's signals into navigation. Each registered signal calls a handler that
 * switches to a named section with an optional payload, opens an entry point, or opens a URL, and
 * some handlers are wrapped by the guest restrictor. The album and magic cube handlers set
 * View.TargetState before navigating, so MainView's transitions know the destination. Deactivate
 * resets that state to Standard.
 */
using Account.Controllers;
using strange.extensions.injector;
using Peldevio.I18n;
using Peldevio.Notifications;
using Peldevio.Sections;
using Scenes.Dashboard.Services;
using Swap.Controllers;

namespace Scenes.Dashboard.Views
{
	public class MainMediator : SectionMediator
	{
		[Inject] public MainView View { get; set; }
		[Inject] public IBabel Babel { get; set; }
		[Inject] public INotifier Notifier { get; set; }
		[Inject] public Controllers.IStackController StackController { get; set; }
		[Inject] public SwapController SwapController { get; set; }
		[Inject] public Controllers.PackController PackController { get; set; }
		[Inject] public ISessionController SessionController { get; set; }
		[Inject] public Scenes.Dashboard.Views.VirtualMagicCube.IEntry MagicCubeEntry { get; set; }
		[Inject] public Scenes.Dashboard.Views.UnlockSelect.IEntry UnlockSelectEntry { get; set; }
		[Inject] public WebViews.IEntry WebViewEntry { get; set; }
		[Inject] public Challenges.IEntry ChallengeEntry { get; set; }
		[Inject] public CollectorsTeam.IEntry TeamEntry { get; set; }
		[Inject] public IGuestRestrictor GuestRestrictor { get; set; }
		public override ISectionView SectionView { get { return View; } }
		protected override void Init(object data)
		{
			Permanent = true;

			Listeners
				.Register(View.Signals.NavSwapStack, toSwapStack)
				.Register(View.Signals.NavTempStack, toTempStack)
				.Register(View.Signals.NavAlbum, toAlbum)
				.Register(View.Signals.NavRules, toRules)
				.Register(View.Signals.NavTerms, toTermsAndConditions)
				.Register(View.Signals.NavPrivacyTerms, toPrivacyTerms)
				.Register(View.Signals.NavPrizes, toPrizes)
				.Register(View.Signals.NavRanking, toRankings)
				.Register(View.Signals.NavCredits, toCredits)
				.Register(View.Signals.NavSettings, toSettings)
				.Register(View.Signals.NavSwapRequests, toSwapRequests)
				.Register(View.Signals.NavExecuteSwap, toExecuteSwap)
				.Register(View.Signals.NavDownloadWallpaper, downloadWallpaper)
				.Register(View.Signals.NavOpenPack, toOpenPack)
				.Register(View.Signals.NavMagicCube, toEnterCode)
				.Register(View.Signals.NavPillar, toScanContent)
				.Register(View.Signals.DirectEnterCode, toMagicCube)
				.Register(View.Signals.NavChallenges, toChallenges)
				.Register(View.Signals.NavCollectorsTeam, toCollectorsGroup)
				.Register(View.Signals.NavProfile, toProfile)
				.Register(View.Signals.NavConnect, toConnect)
				.Register(View.Signals.NavFaq, toFaq);
		}

		/// <summary>
		/// Resets the state so later transitions move the album by default again.
		/// </summary>
		protected override void Deactivate() => View.TargetState = MainView.State.Standard;

		private void toMagicCube()
		{
			// TargetState changes only if the restrictor actually runs the callback.
			GuestRestrictor.RestrictForGuests(() => { 
				View.TargetState = MainView.State.MagicCube;
				MagicCubeEntry.EnterForEnterCode();
			});
		}
			
		/// <summary>
		/// Both stack handlers open "Stacks" with the same two types in opposite order.
		/// </summary>
		private void toTempStack() => Switcher.To("Stacks", new StacksPayload(Models.StackType.Temp, Models.StackType.Swap));
		private void toSwapStack() => Switcher.To("Stacks", new StacksPayload(Models.StackType.Swap, Models.StackType.Temp));
		/// <summary>
		/// NavMagicCube arrives here and goes to the unlock-select enter-code flow, while
		/// DirectEnterCode goes to toMagicCube.
		/// </summary>
		private void toEnterCode() => GuestRestrictor.RestrictForGuests(UnlockSelectEntry.EnterForEnterCode);
		private void toScanContent() => UnlockSelectEntry.EnterForScanObject();
		private void toCredits() => Switcher.To("Credits", null);
		private void toSettings() => Switcher.To("Settings", null);
		private void toAlbum()
		{
			// Must be set before the switch, so the out transition leaves the album in place.
			View.TargetState = MainView.State.Album;
			Switcher.To("VirtualAlbum", null);
		}
		private void toRankings() => WebViewEntry.EnterRankings();
		private void toRules() => WebViewEntry.EnterRules();
		private void toTermsAndConditions() => WebViewEntry.EnterTermsAndConditions();
		private void toPrivacyTerms() => WebViewEntry.EnterPrivacyTerms();
		private void toPrizes() => WebViewEntry.EnterPrizes();
		private void toFaq() => WebViewEntry.EnterFaq();
		private void toProfile() => WebViewEntry.EnterProfile();
		private void toConnect() => Switcher.To("StartConnect", null);
		private void toOpenPack()
		{
			// With no packs left, the rules web view opens instead.
			if (PackController.Info.Amount > 0)
				Switcher.To("OpenPack", new OpenPackPayload());
			else
				toRules();
		}

		/// <summary>
		/// Checks in order: received swaps go to execution, a non-empty swap stack opens the
		/// request screen, and otherwise a localized notification is shown.
		/// </summary>
		private void toSwapRequests()
		{
			if (SwapController.Info.HasReceivedSwaps)
				toExecuteSwap();
			else if (StackController.Info.Swap.Size > 0)
				Switcher.To("SwapRequests", null);
			else
				Notifier.ShowNotification(Babel.Get("stack.type.swap.needs_stickers_to_create_request"), null);
		}

		/// <summary>
		/// Does nothing when there are no received swaps.
		/// </summary>
		private void toExecuteSwap()
		{
			if (SwapController.Info.HasReceivedSwaps)
				Switcher.To("ExecuteSwap", null);
		}

		private void toChallenges() => GuestRestrictor.RestrictForGuests(ChallengeEntry.EnterOverview);
		private void toCollectorsGroup() => GuestRestrictor.RestrictForGuests(TeamEntry.EnterCollectorsTeam);
		/// <summary>
		/// Opens the completed-album URL from the current session's web view settings.
		/// </summary>
		private void downloadWallpaper() => Peldevio.External.OpenUrl(SessionController.Current.WebViews.completed_album_url);
	}
}
