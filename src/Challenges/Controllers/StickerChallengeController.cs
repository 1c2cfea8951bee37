/*
 * Sends sticker check-in and status requests to the remote API and republishes the answers as
 * signals. PostConstruct creates CheckInSignal and StatusSignal and subscribes one handler per
 * message type, so it must run before CheckIn or GetStatus. Every request is preceded by
 * Suspender.Delay(this), and every handler starts with Suspender.Finish(this), pairing them per
 * round trip. Status responses are mapped entry by entry into StickerStatus objects.
 */
using Models;
using Peldevio.Signals;
using Utils.Remote;
using Challenges.Mapper;
using Challenges.Models;

using System.Collections.Generic;
using Peldevio.Suspending;

namespace Challenges.Controllers {
    public sealed class StickerChallengeController : IStickerChallengeController {

        private StickerStatusMapper mapper = new StickerStatusMapper();

        public StickerChallengeController() {}

        public Signal<bool, Error> CheckInSignal { get; private set; }

        public Signal<Peldevio.Collections.List<StickerStatus>> StatusSignal { get; private set; }

        [Inject]
        public IApi Api { get; set; }

        [Inject]
        public ISuspender Suspender { get; set; }

        [PostConstruct]
        public void PostConstruct() {
            CheckInSignal = new Signal<bool, Error>();
            StatusSignal = new Signal<Peldevio.Collections.List<StickerStatus>>();
            Api.Dispatcher.AddSubscriber(Message.Challenge.CheckInSticker, processCheckInSticker);
            Api.Dispatcher.AddSubscriber(Message.Challenge.GetStickerStatus, processGetStickerStatus);
        }

        // -----------------------------------------------------------
        // IStickerChallengeController methods:
        // -----------------------------------------------------------

        public void CheckIn(long stickerId) {
            Suspender.Delay(this);
            // The sticker id is sent as a long under the sticker key. The answer arrives later
            // through processCheckInSticker.
            Api.Send(Message.Challenge.CheckInSticker, new ApiObject {
                {"sticker", stickerId}
            });
        }

        public void GetStatus(Peldevio.Collections.List<long> stickerIds) {
            Suspender.Delay(this);
            Api.Send(Message.Challenge.GetStickerStatus, new ApiObject {
                {"stickers", stickerIds}
            });
        }

        // -----------------------------------------------------------
        // API response processors
        // -----------------------------------------------------------

        private void processCheckInSticker(ApiResponse response) {
            Suspender.Finish(this);
            if (response.HasError) {
                // The flag mirrors HasError: false together with the response error, or true with
                // a null error.
                CheckInSignal.Dispatch(false, response.Error);
            } else {
                CheckInSignal.Dispatch(true, null);
            }
        }

        private void processGetStickerStatus(ApiResponse response) {
            Suspender.Finish(this);
            // Missing or non-list status data ends the handler silently, so StatusSignal fires
            // only for a readable list, even an empty one.
            if (!response.Data.Has("status")) return;
            Peldevio.Collections.List<object> data = response.Data["status"] as Peldevio.Collections.List<object>;
            if (data == null) return;
            Peldevio.Collections.List<StickerStatus> status = mapper.ReadList(data);
            StatusSignal.Dispatch(status);
        }
    }
}
