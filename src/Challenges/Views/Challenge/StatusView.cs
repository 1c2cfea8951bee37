/*
 * Switches the status area between four states, each with its own mapping and view. The mediator
 * picks the state from the challenge's status and items.
 */
using Challenges.Views.Challenge.Status;
using Peldevio.Mediation;
using Peldevio.Sections;

namespace Challenges.Views.Challenge
{
    public class StatusMapping : ViewMapping
    {
        public ReadyStateMapping Ready;
        public ActiveStateMapping Active;
        public FinishedStateMapping Finished;
        public OverStateMapping Over;
    }

    /// <summary>
    /// Shows one of the challenge's states.
    /// </summary>
    public class StatusView : SubSectionView
    {
        /// <summary>
        /// Each value matches one mapping in StatusMapping. Adding a state needs a mapping, a view
        /// in Init and a line in Show.
        /// </summary>
        public enum State
        {
            Ready,
            Active,
            Finished,
            Over
        }

        private StatusMapping ui;

        public override void Init()
        {
            ui = GetComponent<StatusMapping>();
            ui.Ready.AddView<ReadyStateView>();
            ui.Active.AddView<ActiveStateView>();
            ui.Finished.AddView<FinishedStateView>();
            ui.Over.AddView<OverStateView>();
        }

        public void Show(State state)
        {
            // Every mapping is set on each call, so exactly one state is active. Switching from
            // Active to Over turns Active off in the same call.
            ui.Ready.ActiveSelf = state == State.Ready;
            ui.Active.ActiveSelf = state == State.Active;
            ui.Finished.ActiveSelf = state == State.Finished;
            ui.Over.ActiveSelf = state == State.Over;
        }
    }

    /// <summary>
    /// An ended challenge is finished when the user fulfilled it, else over; a running one is
    /// active while the user takes part, finished once every task is completed, else ready.
    /// </summary>
    public class StatusMediator : ChallengePartMediator
    {
        [Inject] public StatusView View { get; set; }

        public override ISubSectionView SubSectionView => View;

        protected override void Render(Models.Challenge challenge)
        {
            var status = challenge.status;
            // An ended challenge is checked first, so it decides even when participates is still
            // true.
            if (status.over != null)
            {
                View.Show(status.over.fulfilled ? StatusView.State.Finished : StatusView.State.Over);
            }
            else if (status.participates)
            {
                // Find returns null when no item is incomplete. That includes a challenge with no
                // items, which therefore counts as finished.
                View.Show(challenge.items.Find(item => !item.completed) == null ? StatusView.State.Finished : StatusView.State.Active);
            }
            else
            {
                // Reached only for a running challenge the user has not joined.
                View.Show(StatusView.State.Ready);
            }
        }
    }
}
