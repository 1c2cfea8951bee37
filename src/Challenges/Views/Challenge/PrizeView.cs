/*
 * Shows the current challenge's prize label and description, or hides the block when the challenge
 * has no prize.
 */
using Challenges.Models;
using Peldevio.Mediation;
using Peldevio.Sections;
using TMPro;

namespace Challenges.Views.Challenge
{
    public class PrizeMapping : ViewMapping
    {
        public TMP_Text PrizeLabel;
        public TMP_Text PrizeDescriptionLabel;
    }

    /// <summary>
    /// The prize to win; hidden when the challenge has none.
    /// </summary>
    public class PrizeView : SubSectionView
    {
        private PrizeMapping ui;

        public override void Init()
        {
            ui = GetComponent<PrizeMapping>();
        }

        public void Show(ChallengePrize prize)
        {
            gameObject.SetActive(prize != null);
            // Returns early on null so nothing is read from a missing prize. The previous texts
            // stay in the hidden view.
            if (prize == null) return;
            ui.PrizeLabel.text = prize.label;
            ui.PrizeDescriptionLabel.text = prize.description;
        }
    }

    public class PrizeMediator : ChallengePartMediator
    {
        [Inject] public PrizeView View { get; set; }

        public override ISubSectionView SubSectionView => View;

        /// <summary>
        /// The prize is passed on unchanged; its image URL is not used here.
        /// </summary>
        protected override void Render(Models.Challenge challenge) => View.Show(challenge.prize);
    }
}
