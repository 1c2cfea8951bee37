/*
 * Drives the challenge screen. Each challenge that arrives refreshes the navigation, and the
 * view's and parts' signals become controller requests.
 */
using Challenges.Controllers;
using Peldevio.Notifications;
using Peldevio.Sections;

namespace Challenges.Views.Challenge
{
    /// <summary>
    /// Moves through the available challenges; participating and accepting the terms are sent,
    /// then the challenge is fetched again to show its new state. Errors are shown.
    /// </summary>
    public class ChallengeMediator : SectionMediator
    {
        [Inject] public ChallengeView View { get; set; }
        [Inject] public IChallengeController Controller { get; set; }
        [Inject] public ChallengeSignals Signals { get; set; }
        [Inject] public INotifier Notifier { get; set; }

        public override ISectionView SectionView => View;

        protected override void Init(object data)
        {
            // Prepare runs again whenever a challenge arrives, so the arrows follow the latest
            // available list.
            EarlyListeners.Register(Controller.GetChallenge, Prepare);
            Listeners
                .Register(View.CloseSignal, Switcher.Back)
                .Register<int>(View.MoveSignal, move)
                .Register(Signals.Participate, () => { Controller.Participate(); reload(); })
                .Register(Signals.AcceptTerms, () => { Controller.AcceptTerms(true); reload(); })
                .Register<global::Models.Error>(Controller.Error, error => Notifier.ShowError(error));
        }

        protected override void Prepare()
        {
            // Navigating only makes sense with two or more challenges. With a single one, both
            // arrows are hidden.
            View.ShowNavigation(Controller.Info.available_challenges.Count > 1);
        }

        private void move(int step)
        {
            var uids = Controller.Info.available_challenges;
            var index = uids.IndexOf(Controller.Info.current_challenge.uid);
            // Adding uids.Count keeps the value non-negative before the modulo, so the index
            // wraps. With 3 uids at index 0, step -1 gives (0-1+3)%3 = 2, the last one. If the
            // current uid is missing, IndexOf gives -1, and step 1 lands on index 0.
            Controller.RequestChallenge(uids[(index + step + uids.Count) % uids.Count]);
        }

        private void reload()
        {
            // Fetches the same challenge again so its parts show the state after participating or
            // accepting the terms.
            Controller.RequestChallenge(Controller.Info.current_challenge.uid);
        }
    }
}
