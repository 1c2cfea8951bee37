/*
 * Shows a fixed localised message for a challenge that ended unfulfilled. The text is set once at
 * startup.
 */
using Peldevio.I18n;
using Peldevio.Mediation;
using Peldevio.Sections;
using TMPro;

namespace Challenges.Views.Challenge.Status
{
    public class OverStateMapping : ViewMapping
    {
        public TMP_Text OverLabel;
    }

    /// <summary>
    /// The challenge ended without the user completing it.
    /// </summary>
    public class OverStateView : SubSectionView
    {
        private OverStateMapping ui;

        public override void Init()
        {
            ui = GetComponent<OverStateMapping>();
        }

        public void Show(string text)
        {
            ui.OverLabel.text = text;
        }
    }

    /// <summary>
    /// Not a ChallengePartMediator: Init sets the text once, and nothing re-renders it when another
    /// challenge is fetched.
    /// </summary>
    public class OverStateMediator : SubSectionMediator
    {
        [Inject] public OverStateView View { get; set; }
        [Inject] public IBabel Babel { get; set; }

        public override ISubSectionView SubSectionView => View;

        protected override void Init() => View.Show(Babel.Get("challenge.overview.single.state.over"));
    }
}
