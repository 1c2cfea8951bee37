/*
 * Shows how to activate a challenge's tasks, using text from the info localizer. The hint view
 * decides its own visibility from that text.
 */
using Challenges.Localizers;
using Peldevio.Mediation;
using Peldevio.Sections;
using TMPro;

namespace Challenges.Views.Challenge
{
    public class HintMapping : ViewMapping
    {
        public TMP_Text HintLabel;
    }

    /// <summary>
    /// How to take part in the challenge's tasks; hidden when there is no hint.
    /// </summary>
    public class HintView : SubSectionView
    {
        private HintMapping ui;

        public override void Init()
        {
            ui = GetComponent<HintMapping>();
        }

        public void Show(string hint)
        {
            // Null and empty text are treated alike. The label is assigned even when the view is
            // hidden.
            gameObject.SetActive(!string.IsNullOrEmpty(hint));
            ui.HintLabel.text = hint;
        }
    }

    public class HintMediator : ChallengePartMediator
    {
        [Inject] public HintView View { get; set; }
        [Inject] public IChallengeInfoLocalizer Localizer { get; set; }

        public override ISubSectionView SubSectionView => View;

        /// <summary>
        /// The hint text comes entirely from the localizer; this mediator adds no formatting.
        /// </summary>
        protected override void Render(Models.Challenge challenge) => View.Show(Localizer.ChallengeActivationHint(challenge));
    }
}
