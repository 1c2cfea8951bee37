using Challenges.Controllers;
using Challenges.Models;
using Peldevio.Mediation;
using Peldevio.Sections;
using Peldevio.UI;
using Scenes.Dashboard.Views;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Challenges.Views.Main
{
    public sealed class BubbleMapping : ViewMapping
    {
        [Reference(ReferenceType.Required)] public Button Bubble;
        [Reference(ReferenceType.Required)] public TMP_Text Amount;
        [Reference(ReferenceType.Required)] public GameObject NewMarker;
        [Reference(ReferenceType.Required)] public GameObject CompletedMarker;
    }

    /// <summary>
    /// Asks for the challenge summary each time the dashboard is prepared and shows it on the
    /// bubble.
    /// </summary>
    public class BubbleMediator : SubSectionMediator
    {
        [Inject] public BubbleView View { get; set; }
        [Inject] public IChallengeSummaryController SummaryController { get; set; }

        public override ISubSectionView SubSectionView => View;

        protected override void Init()
        {
            EarlyListeners.Register(SummaryController.GetChallengeSummary, () => View.Fill(SummaryController.Info));
        }

        protected override void Prepare()
        {
            SummaryController.RequestSummary();
        }
    }

    /// <summary>
    /// Shows how many challenges are open, and only while some are; markers tell of a new or a
    /// just completed challenge. A tap opens the challenges.
    /// </summary>
    public class BubbleView : SubSectionView
    {
        [Inject] public MainSignals Signals { get; set; }

        private BubbleMapping ui;

        public override void Init()
        {
            ui = GetComponent<BubbleMapping>();
            ui.Bubble.DetectClick(Signals.NavChallenges.Dispatch);
            ui.ActiveSelf = false;
        }

        public void Fill(ChallengeSummaryInfo info)
        {
            ui.ActiveSelf = info.num_available_challenges > 0;
            ui.Amount.text = info.num_available_challenges.ToString();
            ui.NewMarker.SetActive(info.has_new_challenge);
            ui.CompletedMarker.SetActive(info.has_just_completed_challenge);
        }
    }
}
