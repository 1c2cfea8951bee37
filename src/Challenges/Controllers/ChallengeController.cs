/*
 * Fetches challenge data from the remote API and keeps the current challenge and the uids of
 * available ones in Info. It also sends participation and terms actions for the current challenge.
 * PostConstruct creates the signals and Info and subscribes the handlers, so it must run before
 * any request. A Get response refreshes Info and then fires GetChallenge, while an error from
 * either message type goes out on Error instead. Action responses fire nothing on success.
 */
using Models;
using Peldevio.Signals;
using Challenges.Models;
using Utils.Remote;
using Challenges.Mappers;

using Peldevio.Collections;

namespace Challenges.Controllers {
    public class ChallengeController : IChallengeController {

        public ChallengeController() { }

        public Signal GetChallenge { get; private set; }

        public Signal<Error> Error { get; private set; }

        [Inject]
        public IApi Api { get; set; }

        public ChallengeControllerInfo Info { get; private set; }


        [PostConstruct]
        public void PostConstruct() {

            GetChallenge = new Signal();
            Error = new Signal<Error>();
            Info = new ChallengeControllerInfo();

            Api.Dispatcher.AddSubscriber(Message.Challenge.Get, processGetChallenges);
            Api.Dispatcher.AddSubscriber(Message.Challenge.Action, processAction);
        }

        // -----------------------------------------------------------
        // IChallengeController methods:
        // -----------------------------------------------------------

        public void RequestChallenge(string ChallengeUid = null) {
            // A null or empty uid sends an empty payload; otherwise the uid goes under
            // challenge_uid.
            ApiObject data = string.IsNullOrEmpty(ChallengeUid) ? ApiObject.Empty : new ApiObject {{ "challenge_uid", ChallengeUid }};
            Api.Send(Message.Challenge.Get, data);
        }

        /// <summary>
        /// Needs an earlier Get response that set Info.current_challenge, since its uid is read
        /// here without a null check.
        /// </summary>
        public void Participate() {
            Api.Send(Message.Challenge.Action, new ApiObject {
                {"challenge_uid", Info.current_challenge.uid},
                {"participate", true}
            });
        }

        public void AcceptTerms(bool acceptTerms) {
            Api.Send(Message.Challenge.Action, new ApiObject {
                {"challenge_uid", Info.current_challenge.uid},
                {"accept_terms", acceptTerms}
            });
        }

        // -----------------------------------------------------------
        // API response processors
        // -----------------------------------------------------------

        private void processAction(ApiResponse response) {
            if(response.HasError) {
                Error.Dispatch(response.Error);
            }
        }

        private void processGetChallenges(ApiResponse response) {
            ApiObject apiObject = response.Data;
            if(response.HasError) {
                Error.Dispatch(response.Error);
            } else {
                updateInfo(apiObject);
                GetChallenge.Dispatch();
            }
        }

        private void updateInfo(ApiObject data) {
            if(data.Has("challenge")) {
                // The challenge value must be a dictionary for the mapper. A response without the
                // key clears the current challenge.
                Info.current_challenge = new ChallengeMapper().Read(data["challenge"] as Dictionary<string, object>);
            } else {
                Info.current_challenge = null;
            }

            // The list is rebuilt from scratch each time, so a response without the key leaves an
            // empty list. Elements are stored via ToString, so [12, "a"] becomes ["12", "a"].
            List<string> availableUids = new List<string>();
            if(data.Has("available_challenges")) {
                (data["available_challenges"] as List<object>).ForEach((obj) => {
                    availableUids.Add(obj.ToString());
                });
            }
            Info.available_challenges = availableUids;
        }
    }
}
