/*
 * Matches the achievement challenge contract but is keyed by long sticker ids. Its void CheckIn
 * and GetStatus can only report through the two signals.
 */
using Challenges.Models;

namespace Challenges.Controllers
{
    public interface IStickerChallengeController
    {
        Peldevio.Signals.Signal<bool, global::Models.Error> CheckInSignal { get; }

        Peldevio.Signals.Signal<Peldevio.Collections.List<StickerStatus>> StatusSignal { get; }

        void CheckIn(long stickerId);

        void GetStatus(Peldevio.Collections.List<long> stickerIds);
    }
}
