/*
 * Opens the challenge overview: it requests challenges and, once the controller signals, switches
 * to the Challenges section if any exist or else shows a localised "none" notice.
 */
using Challenges.Controllers;
using Peldevio.I18n;
using Peldevio.Notifications;
using Peldevio.Sections;

namespace Challenges
{
    public sealed class ChallengeEntry : IEntry
    {
        [Inject]
        public IChallengeController Controller { get; set; }

        [Inject]
        public IBabel Babel { get; set; }

        [Inject]
        public ISwitcher Switcher { get; set; }

        [Inject]
        public INotifier Notifier { get; set; }

        public void EnterOverview()
        {
            // The one-shot listener is added before the request, so a reply dispatched during
            // RequestChallenge is not missed.
            Controller.GetChallenge.AddOnce(onChallenges);
            Controller.RequestChallenge(null);
        }

        private void onChallenges()
        {
            if (Controller.Info.HasChallenges)
            {
                Switcher.To("Challenges", null);
            }
            else
            {
                Notifier.ShowNotification(Babel.Get("challenge.overview.none"), null);
            }
        }
    }
}
