/*
 * Shows progress while the user takes part. The mediator counts completed items and fills a
 * localised template with done and total.
 */
using Peldevio.I18n;
using Peldevio.Mediation;
using Peldevio.Sections;
using TMPro;

namespace Challenges.Views.Challenge.Status
{
    public class ActiveStateMapping : ViewMapping
    {
        public TMP_Text ProgressLabel;
    }

    /// <summary>
    /// The user takes part: how many tasks are completed.
    /// </summary>
    public class ActiveStateView : SubSectionView
    {
        private ActiveStateMapping ui;

        public override void Init()
        {
            ui = GetComponent<ActiveStateMapping>();
        }

        /// <summary>
        /// The text arrives already localised and is set as is.
        /// </summary>
        public void Show(string progress)
        {
            ui.ProgressLabel.text = progress;
        }
    }

    public class ActiveStateMediator : ChallengePartMediator
    {
        [Inject] public ActiveStateView View { get; set; }
        [Inject] public IBabel Babel { get; set; }

        public override ISubSectionView SubSectionView => View;

        protected override void Render(Models.Challenge challenge)
        {
            // For example, 2 of 5 items completed gives done 2 and total 5. A challenge with no
            // items gives 0 and 0.
            var done = challenge.items.FindAll(item => item.completed).Count;
            View.Show(Babel.Get("challenge.overview.single.state.active", "done", done, "total", challenge.items.Count));
        }
    }
}
