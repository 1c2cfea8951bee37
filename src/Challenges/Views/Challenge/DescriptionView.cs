/*
 * Shows a challenge's title and description. On each render the mediator copies the challenge's
 * label and description into two text fields.
 */
using Peldevio.Mediation;
using Peldevio.Sections;
using TMPro;

namespace Challenges.Views.Challenge
{
    public class DescriptionMapping : ViewMapping
    {
        public TMP_Text TitleLabel;
        public TMP_Text DescriptionLabel;
    }

    public class DescriptionView : SubSectionView
    {
        private DescriptionMapping ui;

        public override void Init()
        {
            ui = GetComponent<DescriptionMapping>();
        }

        public void Show(string title, string description)
        {
            ui.TitleLabel.text = title;
            ui.DescriptionLabel.text = description;
        }
    }

    public class DescriptionMediator : ChallengePartMediator
    {
        [Inject] public DescriptionView View { get; set; }

        public override ISubSectionView SubSectionView => View;

        /// <summary>
        /// Runs on every arriving challenge, so the texts follow the current one.
        /// </summary>
        protected override void Render(Models.Challenge challenge) => View.Show(challenge.label, challenge.description);
    }
}
