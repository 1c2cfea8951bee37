/*
 * Shows a fixed localised message for a completed challenge. The text is set once and does not
 * change as challenges arrive.
 */
using Peldevio.I18n;
using Peldevio.Mediation;
using Peldevio.Sections;
using TMPro;

namespace Challenges.Views.Challenge.Status
{
    public class FinishedStateMapping : ViewMapping
    {
        public TMP_Text FinishedLabel;
    }

    /// <summary>
    /// The user completed the challenge.
    /// </summary>
    public class FinishedStateView : SubSectionView
    {
        private FinishedStateMapping ui;

        public override void Init()
        {
            ui = GetComponent<FinishedStateMapping>();
        }

        public void Show(string text)
        {
            ui.FinishedLabel.text = text;
        }
    }

    /// <summary>
    /// Derives from SubSectionMediator rather than ChallengePartMediator, because the text never
    /// depends on the challenge. Init sets it once.
    /// </summary>
    public class FinishedStateMediator : SubSectionMediator
    {
        [Inject] public FinishedStateView View { get; set; }
        [Inject] public IBabel Babel { get; set; }

        public override ISubSectionView SubSectionView => View;

        protected override void Init() => View.Show(Babel.Get("challenge.overview.single.state.finished"));
    }
}
