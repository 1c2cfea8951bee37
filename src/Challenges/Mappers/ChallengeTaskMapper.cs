/*
 * Reads a challenge task from a dictionary. The "album" part is always read through its nested
 * mapper, while the "code" and "custom" objects fill their parts only when those keys are present.
 * Writing is not supported and throws NotSupportedException.
 */
using System;
using Utils.Remote.Mapping;
using Challenges.Mappers.ChallengeTask;
using Challenges.Mappers.ChallengeTask.Code;

using Peldevio.Collections;

using Reader = Utils.Remote.Mapping.Reader;

namespace Challenges.Mappers {

    /// <summary>
    /// Reads a task from its item: the "album", "code" or "custom" object tells its kind; a code
    /// object holds one of "hidden_on_website", "single_codes" and "multi_codes".
    /// </summary>
    public sealed class ChallengeTaskMapper : IDataMapper<Challenges.Models.ChallengeTask> {

        public ChallengeTaskMapper() {}

        public Challenges.Models.ChallengeTask Read(Dictionary<string, object> data) {
            Challenges.Models.ChallengeTask task = new Challenges.Models.ChallengeTask {
                album = Reader.Nested(data, "album", new AlbumMapper())
            };

            // Has checks only the key. When "code" is present but not an object, the as-cast gives
            // null, and that null is what the readers receive.
            if (data.Has("code")) {
                // All three code variants are read, each by its own mapper; nothing here limits
                // the code object to just one of them.
                Dictionary<string, object> code = data["code"] as Dictionary<string, object>;
                task.code = new Challenges.Models.ChallengeTask.Code {
                    hidden_on_website = Reader.Nested(code, "hidden_on_website", new HiddenOnWebsiteMapper()),
                    single_codes = Reader.Nested(code, "single_codes", new SingleCodesMapper()),
                    multi_codes = Reader.Nested(code, "multi_codes", new MultiCodesMapper())
                };
            }
            if (data.Has("custom")) {
                // A missing label becomes an empty string, and missing check-in flags become
                // false.
                Dictionary<string, object> custom = data["custom"] as Dictionary<string, object>;
                task.custom = new Challenges.Models.ChallengeTask.Custom {
                    label = Reader.String(custom, "label", string.Empty),
                    requires_sticker_checkin = Reader.Bool(custom, "requires_sticker_checkin", false),
                    requires_achievement_checkin = Reader.Bool(custom, "requires_achievement_checkin", false)
                };
            }

            return task;
        }

        public Dictionary<string, object> Write(Challenges.Models.ChallengeTask task) {
            throw new NotSupportedException();
        }
    }
}
