/*
 * The requests return void, so their outcomes can only be read through the GetChallenge and Error
 * signals and the Info property.
 */
using Challenges.Models;

namespace Challenges.Controllers
{
    public interface IChallengeController
    {
        Peldevio.Signals.Signal GetChallenge { get; }

        Peldevio.Signals.Signal<global::Models.Error> Error { get; }

        ChallengeControllerInfo Info { get; }

        void RequestChallenge(string ChallengeUid = null);

        void Participate();

        void AcceptTerms(bool acceptTerms);
    }
}
