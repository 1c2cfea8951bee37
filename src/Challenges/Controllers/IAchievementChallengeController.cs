/*
 * Both methods return void, so their outcomes can only come back through the two signals: one
 * carries a bool and an Error, the other a list of AchievementStatus.
 */
using Challenges.Models;

namespace Challenges.Controllers
{
    public interface IAchievementChallengeController
    {
        Peldevio.Signals.Signal<bool, global::Models.Error> CheckInSignal { get; }

        Peldevio.Signals.Signal<Peldevio.Collections.List<AchievementStatus>> StatusSignal { get; }

        void CheckIn(string achievementUid);

        void GetStatus(Peldevio.Collections.List<string> achievementUids);
    }
}
