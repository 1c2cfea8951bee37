using Challenges.Models;

namespace Challenges.Controllers
{
    /// <summary>
    /// Challenge Controller which offers everything to play virtual album challenges.
    /// This manages to send the necessary status requests as well as managing the locally cached info.
    /// </summary>
    public interface IVirtualAlbumChallengeController
    {
        /// <summary>
        /// Will be invoked by the <see cref="IVirtualAlbumChallengeController"/> as soon as a
        /// refresh in out of date status info of all registered stickers.
        /// </summary>
        Peldevio.Signals.Signal RefreshSignal { get; }

        /// <summary>
        /// This will remove all finished challenge locks and therefore relocking the virtual album.
        /// </summary>
        void Reset();

        /// <summary>
        /// Should be called when entering ar. This will start the ChallengeController's checkin
        /// process.
        /// </summary>
        void Activate();

        /// <summary>
        /// Should be called when exiting ar.
        /// </summary>
        void Deactivate();

        /// <summary>
        /// Registers a sticker to be included in the challenge checkins. The challenge controller
        /// <em>does require</em> to receive the challenge info first.
        /// </summary>
        /// <remarks>requires the challenge info to be present</remarks>
        /// <param name="sticker">Sticker.</param>
        void Register(global::Models.Sticker sticker);

        /// <summary>
        /// Register the specified achievement. The challenge controller
        /// <em>does require</em> to receive the challenge info first.
        /// </summary>
        /// <remarks>requires the challenge info to be present</remarks>
        /// <param name="achievement">Achievement.</param>
        void Register(Achievements.Models.Achievement achievement);

        /// <summary>
        /// GetStatus returns a value straight away and sends no request, while CheckIn and Refresh
        /// ask for fresh data.
        /// </summary>
        StickerStatus GetStatus(global::Models.Sticker sticker);

        /// <summary>
        /// This overload mirrors the sticker overload for achievements and returns an
        /// AchievementStatus.
        /// </summary>
        AchievementStatus GetStatus(Achievements.Models.Achievement achievement);

        /// <summary>
        /// Challenge status requests are performed on a regular time interval. For special
        /// instances though it is also possible to request an immediate status update.
        /// </summary>
        /// <param name="sticker">Sticker.</param>
        void CheckIn(global::Models.Sticker sticker);

        /// <summary>
        /// Challenge status requests are performed on a regular time interval. For special
        /// instances though it is also possible to request an immediate status update.
        /// </summary>
        /// <param name="achievement">Achievement.</param>
        void CheckIn(Achievements.Models.Achievement achievement);

        /// <summary>
        /// Performs an instant static refresh of all challenge statuses for the required items.
        /// Result will be propagated via RefreshSignal if successfull.
        /// </summary>
        /// <remarks>This does not check any time intervals etc.!</remarks>
        void Refresh();
    }
}
