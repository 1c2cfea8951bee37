/*
 * Requests a challenge summary from the remote API and copies its three fields into Info before
 * firing GetChallengeSummary. Init creates the signals and Info and subscribes the handler, so it
 * must run before RequestSummary. An error response fires Error and leaves Info untouched.
 */
using Models;
using Peldevio.Signals;
using Utils.Remote;
using Challenges.Models;

namespace Challenges.Controllers {
    public class ChallengeSummaryController : IChallengeSummaryController {

        public ChallengeSummaryController() {}

        public Signal GetChallengeSummary { get; private set; }

        public Signal<Error> Error { get; private set; }

        public ChallengeSummaryInfo Info { get; private set; }

        [Inject]
        public IApi Api { get; set; }

        [PostConstruct]
        public void Init() {

            GetChallengeSummary = new Signal();
            Error = new Signal<Error>();
            Info = new ChallengeSummaryInfo();

            Api.Dispatcher.AddSubscriber(Message.Challenge.Summary, processChallengeSummary);
        }

        public void RequestSummary() {
            // The summary message takes no parameters, so an empty payload is sent.
            Api.Send(Message.Challenge.Summary, Utils.Remote.ApiObject.Empty);
        }

        // MARK: private methods

        private void processChallengeSummary(ApiResponse response) {
            if (response.HasError) {
                Error.Dispatch(response.Error);
                return;
            }
            // The casts require all three keys with exactly bool and long values.
            var data = response.Data;
            Info.has_just_completed_challenge = (bool) data["has_just_completed_challenge"];
            Info.has_new_challenge = (bool) data["has_new_challenge"];
            Info.num_available_challenges = (long) data["num_available_challenges"];
            // Fires only after all three fields are written, so listeners read a complete Info.
            GetChallengeSummary.Dispatch();
        }
    }
}
