/*
 * Wires the dashboard's main navigation buttons to MainSignals and builds the "More" menu as a
 * selection popup. NavigationMediator passes the injected NavigationView to the sub-section code.
 * The view's Init reads injected properties, so injection must finish before Init runs. Each menu
 * entry pairs a localized label with a signal dispatch. Two of the entries appear only when the
 * game config or the current session allows them.
 */
using Controllers;
using Peldevio.Audio;
using UnityEngine;
using UnityEngine.UI;
using Peldevio.Mediation;
using Peldevio.SelectionPopup;
using Peldevio.UI;
using Peldevio.UI.CanvasEffects.Common;
using Peldevio.I18n;
using Peldevio.Backend.UserInfo;
using UnityEngine.Events;
using Peldevio.UI.Palette;
using Peldevio.Sections;
using Peldevio.Collections.LongList;
using Peldevio;
using Peldevio.Collections;

namespace Scenes.Dashboard.Views.Main {
    public class NavigationMapping : ViewMapping {
		public Button Connect;
		public Button Challenges;
		public Button SwapArea;
		public Button CollectorsTeam;
		public Button More;
	}
	
	public class NavigationMediator : SubSectionMediator {
		[Inject]
		public NavigationView View { get; set; }

		public override ISubSectionView SubSectionView {
			get { return View; }
		}
	}
		
	public class NavigationView : SubSectionView {
		private NavigationMapping ui;

		public NavigationView() {
		}

		public override void Init() {
			ui = gameObject.GetComponent<NavigationMapping>();
			// Connect is shown only to guest users. The check runs once in Init, so a later change
			// of guest status does not update the button here.
			ui.Connect.gameObject.SetActive(isGuest);
			ui.Connect.DetectClick(Signals.NavConnect.Dispatch);
			ui.Challenges.DetectClick(Signals.NavChallenges.Dispatch);
			ui.SwapArea.DetectClick(Signals.NavSwapRequests.Dispatch);
			ui.CollectorsTeam.DetectClick(Signals.NavCollectorsTeam.Dispatch);
			ui.More.DetectClick(selectMore);
		}

		[Inject]
		public IBabel Babel { get; set; }
		
		[Inject]
		public ISelectionPopup SelectionPopup { get; set; }
		
		[Inject]
		public MainSignals Signals { get; set; }

		[Inject]
		public IGameConfigController GameConfigController { get; set; }
		
		[Inject]
		public IOwnUserInfoController OwnUserInfoController { get; set; }
		
		[Inject]
		public Account.Controllers.ISessionController SessionController { get; set; }

		/// <summary>
		/// Reads the guest flag from the own user info on every access.
		/// </summary>
		private bool isGuest {
			get { return OwnUserInfoController.OwnUserInfo.guest; }
		}
		
		/// <summary>
		/// The five fixed entries always come first, in this order. Prizes and then profile are
		/// added after them when enabled, so the popup offers five to seven choices.
		/// </summary>
		private void selectMore() {
			List<SelectionEntry> entries = new List<SelectionEntry>() {
				new SelectionEntry(Babel.Get("welcome.btn_rules"), Signals.NavRules.Dispatch),
				new SelectionEntry(Babel.Get("welcome.btn_settings"),  Signals.NavSettings.Dispatch),
				new SelectionEntry(Babel.Get("welcome.btn_terms"),  Signals.NavTerms.Dispatch),
				new SelectionEntry(Babel.Get("welcome.btn_credits"),  Signals.NavCredits.Dispatch),
				new SelectionEntry(Babel.Get("welcome.btn_faq"),  Signals.NavFaq.Dispatch),
			};
			
			if (GameConfigController.GameConfigInfo.HasPrizes) {
				entries.Add(new SelectionEntry(Babel.Get("welcome.btn_prizes"), Signals.NavPrizes.Dispatch));
			}

			if (SessionController.Current.WebViews.HasProfile) {
				entries.Add(new SelectionEntry(Babel.Get("welcome.btn_profile"), Signals.NavProfile.Dispatch));
			}

			SelectionPopup.Ask(entries);
		}
	}
}
