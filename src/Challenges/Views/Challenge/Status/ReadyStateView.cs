/*
 * Offers to join a challenge. The view maps the requirements onto the participate button, the
 * terms buttons and the level label. The mediator forwards clicks to the section's signals or
 * opens the terms page. ChallengeMediator handles those signals and fetches the challenge again,
 * so this part re-renders with the new requirements.
 */
using Peldevio.I18n;
using Peldevio.Mediation;
using Peldevio.Sections;
using Peldevio.Signals;
using Peldevio.UI;
using TMPro;
using UnityEngine.UI;

namespace Challenges.Views.Challenge.Status
{
    public class ReadyStateMapping : ViewMapping
    {
        public Button ParticipateButton;
        public Button AcceptTermsButton;
        public Button TermsButton;
        public TMP_Text LevelLabel;
    }

    /// <summary>
    /// Offers to take part; the terms buttons show while the terms wait to be accepted, the
    /// level label while the user's level is too low.
    /// </summary>
    public class ReadyStateView : SubSectionView
    {
        private ReadyStateMapping ui;

        public readonly Signal ParticipateSignal = new Signal();
        public readonly Signal AcceptTermsSignal = new Signal();
        public readonly Signal TermsSignal = new Signal();

        /// <summary>
        /// Each button only dispatches its own signal; the view knows nothing of controllers.
        /// </summary>
        public override void Init()
        {
            ui = GetComponent<ReadyStateMapping>();
            UIHelper.DetectClick(ui.ParticipateButton, ParticipateSignal.Dispatch);
            UIHelper.DetectClick(ui.AcceptTermsButton, AcceptTermsSignal.Dispatch);
            UIHelper.DetectClick(ui.TermsButton, TermsSignal.Dispatch);
        }

        /// <summary>
        /// A null level text hides the level label.
        /// </summary>
        public void Show(bool canParticipate, bool termsPending, string levelText)
        {
            // When participating is not allowed, the participate button stays visible but is
            // disabled. The terms buttons and level label, by contrast, are hidden entirely.
            ui.ParticipateButton.interactable = canParticipate;
            ui.AcceptTermsButton.gameObject.SetActive(termsPending);
            ui.TermsButton.gameObject.SetActive(termsPending);
            ui.LevelLabel.gameObject.SetActive(levelText != null);
            ui.LevelLabel.text = levelText;
        }
    }

    /// <summary>
    /// Without requirements the user may take part; each missing requirement is a condition the
    /// server does not impose.
    /// </summary>
    public class ReadyStateMediator : ChallengePartMediator
    {
        [Inject] public ReadyStateView View { get; set; }
        [Inject] public ChallengeSignals Signals { get; set; }
        [Inject] public IBabel Babel { get; set; }
        [Inject] public WebViews.IEntry WebViewEntry { get; set; }

        public override ISubSectionView SubSectionView => View;

        protected override void Init()
        {
            // base.Init registers the re-render on each arriving challenge, so it must stay before
            // the listeners added here.
            base.Init();
            Listeners
                .Register(View.ParticipateSignal, Signals.Participate.Dispatch)
                .Register(View.AcceptTermsSignal, Signals.AcceptTerms.Dispatch)
                .Register(View.TermsSignal, openTerms);
        }

        /// <summary>
        /// Reads the URL from the current challenge at click time. requirements and accept_terms
        /// must both be non-null, which matches the only case where the terms button is shown.
        /// </summary>
        private void openTerms() => WebViewEntry.EnterChallengeTerms(Controller.Info.current_challenge.status.requirements.accept_terms.terms_url);

        protected override void Render(Models.Challenge challenge)
        {
            var requirements = challenge.status.requirements;
            // With no requirements at all, participate is enabled and the terms buttons and level
            // label are hidden.
            if (requirements == null)
            {
                View.Show(true, false, null);
                return;
            }
            var level = requirements.user_level;
            var terms = requirements.accept_terms;
            // The participate flag comes only from user_can_participate, separate from the level
            // and terms checks. For example, min_level 10 not fulfilled shows the level text with
            // 10, whatever that flag says.
            View.Show(requirements.user_can_participate, terms != null && !terms.fulfilled,
                level != null && !level.fulfilled ? Babel.Get("challenge.overview.single.requirement.level", "level", level.min_level) : null);
        }
    }
}
