/*
 * Sends achievement check-in and status requests to the remote API and turns the matching
 * responses into signals. PostConstruct must run before use, because it creates both signals and
 * subscribes the two response handlers to the API dispatcher by message type. Each request calls
 * Suspender.Delay with this controller, and each handler calls Suspender.Finish first, so every
 * round trip opens and closes one suspension. Check-in results go out as a success flag with an
 * error, and status lists go out as mapped AchievementStatus entries.
 */
using Models;
using Peldevio.Signals;
using Utils.Remote;
using Challenges.Mapper;
using Challenges.Models;

using System.Collections.Generic;
using Peldevio.Suspending;
using Achievements.Models;

namespace Challenges.Controllers {
    public sealed class AchievementChallengeController : IAchievementChallengeController {

        /// <summary>
        /// Turns each raw status entry into an AchievementStatus. It holds no state, so one
        /// instance serves every response.
        /// </summary>
        private AchievementStatusMapper mapper = new AchievementStatusMapper();

        public AchievementChallengeController() {}

        public Signal<bool, Error> CheckInSignal { get; private set; }

        public Signal<Peldevio.Collections.List<AchievementStatus>> StatusSignal { get; private set; }

        [Inject]
        public IApi Api { get; set; }

        [Inject]
        public ISuspender Suspender { get; set; }

        [PostConstruct]
        public void PostConstruct() {
            CheckInSignal = new Signal<bool, Error>();
            StatusSignal = new Signal<Peldevio.Collections.List<AchievementStatus>>();
            Api.Dispatcher.AddSubscriber(Message.Challenge.CheckInAchievement, processCheckInAchievement);
            Api.Dispatcher.AddSubscriber(Message.Challenge.GetAchievementStatus, processGetAchievementStatus);
        }

        // -----------------------------------------------------------
        // IAchievementChallengeController methods:
        // -----------------------------------------------------------

        public void CheckIn(string achievementUid) {
            Suspender.Delay(this);
            Api.Send(Message.Challenge.CheckInAchievement, new ApiObject {
                {"achievement", achievementUid}
            });
        }

        public void GetStatus(Peldevio.Collections.List<string> achievementUids) {
            Suspender.Delay(this);
            Api.Send(Message.Challenge.GetAchievementStatus, new ApiObject {
                {"achievements", achievementUids}
            });
        }

        // -----------------------------------------------------------
        // API response processors
        // -----------------------------------------------------------

        private void processCheckInAchievement(ApiResponse response) {
            // Finish runs before any check, so it matches the Delay from CheckIn even when the
            // response carries an error.
            Suspender.Finish(this);
            if (response.HasError) {
                CheckInSignal.Dispatch(false, response.Error);
            } else {
                CheckInSignal.Dispatch(true, null);
            }
        }

        private void processGetAchievementStatus(ApiResponse response) {
            Suspender.Finish(this);
            // A response without a list under status dispatches nothing, although Finish has
            // already run.
            if (!response.Data.Has("status")) return;
            Peldevio.Collections.List<object> data = response.Data["status"] as Peldevio.Collections.List<object>;
            if (data == null) return;
            Peldevio.Collections.List<AchievementStatus> status = mapper.ReadList(data);
            StatusSignal.Dispatch(status);
        }
    }
}
