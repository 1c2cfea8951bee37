/*
 * Shows a running challenge's remaining time through a shared countdown timer. The mediator maps a
 * challenge that is not running to 0.
 */
using Peldevio.Mediation;
using Peldevio.Sections;

namespace Challenges.Views.Challenge
{
    public class CountdownMapping : ViewMapping
    {
        public Peldevio.Countdown.CountdownMapping Timer;
    }

    /// <summary>
    /// The time left of a running challenge; hidden when it is not running.
    /// </summary>
    public class CountdownView : SubSectionView
    {
        private Peldevio.Countdown.CountdownView timer;

        public override void Init()
        {
            timer = GetComponent<CountdownMapping>().Timer.AddView<Peldevio.Countdown.CountdownView>();
        }

        /// <summary>
        /// A value of 0 or less hides the view. The timer is still started with that value.
        /// </summary>
        public void Show(long secondsLeft)
        {
            gameObject.SetActive(secondsLeft > 0);
            timer.StartCountdown(secondsLeft);
        }
    }

    public class CountdownMediator : ChallengePartMediator
    {
        [Inject] public CountdownView View { get; set; }

        public override ISubSectionView SubSectionView => View;

        protected override void Render(Models.Challenge challenge)
        {
            var running = challenge.status.running;
            // A missing running block means the challenge is not running. It maps to 0, which
            // hides the countdown.
            View.Show(running != null ? running.seconds_left : 0);
        }
    }
}
