/*
 * RequestSummary returns void, so its outcome is read from the GetChallengeSummary or Error signal
 * and from Info.
 */
using Challenges.Models;

namespace Challenges.Controllers
{
    public interface IChallengeSummaryController
    {
        Peldevio.Signals.Signal GetChallengeSummary { get; }

        Peldevio.Signals.Signal<global::Models.Error> Error { get; }

        ChallengeSummaryInfo Info { get; }

        void RequestSummary();
    }
}
