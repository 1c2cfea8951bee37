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
            // AddOnce registers the handlers before the request is made, so a synchronous reply is
            // still caught, and repeated entries do not stack handlers; each reply drops the other.
            Controller.GetChallenge.AddOnce(onChallenges);
            Controller.Error.AddOnce(onError);
            Controller.RequestChallenge(null);
        }

        private void onError(global::Models.Error error)
        {
            Controller.GetChallenge.RemoveListener(onChallenges);
            Notifier.ShowError(error);
        }

        private void onChallenges()
        {
            Controller.Error.RemoveListener(onError);
            // The section opens only when challenges exist; otherwise a localized notice is shown
            // and the user stays put.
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
