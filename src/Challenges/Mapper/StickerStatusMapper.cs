/*
 * Reads sticker statuses from lists by position: id, then the needed flag, then the checked-in
 * flag. A shorter list leaves the missing fields at their defaults.
 */
using Challenges.Models;
using Peldevio.Collections;

namespace Challenges.Mapper {

    /// <summary>
    /// Reads a sticker status from a positional list: id, needed flag, checked-in flag.
    /// </summary>
    public class StickerStatusMapper {

        public StickerStatusMapper() {}

        public StickerStatus Read(List<object> data) {
            StickerStatus result = new StickerStatus();
            // The id must arrive boxed as a long; a boxed int would fail this unboxing cast.
            if (data.Count > 0) result.id = (long)data[0];
            if (data.Count > 1) result.needed_for_challenge = (bool)data[1];
            if (data.Count > 2) result.already_checked_in = (bool)data[2];
            return result;
        }

        public List<StickerStatus> ReadList(List<object> data) {
            List<StickerStatus> result = new List<StickerStatus>();
            // Items that are not lists are skipped, so the result can be shorter than the input.
            data.ForEach((d) => {
                List<object> statusData = d as List<object>;
                if (statusData == null) return;
                result.Add(Read(statusData));
            });
            return result;
        }
    }
}
