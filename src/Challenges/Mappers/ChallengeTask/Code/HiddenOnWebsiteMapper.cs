/*
 * Reads the url and label of a hidden-on-website code task from an API dictionary. Write throws
 * NotSupportedException.
 */
using System;
using Utils.Remote.Mapping;
using Challenges.Mappers.ChallengeTask.Code;

using Peldevio.Collections;

using Reader = Utils.Remote.Mapping.Reader;

namespace Challenges.Mappers.ChallengeTask.Code {
    public class HiddenOnWebsiteMapper : IDataMapper<Challenges.Models.ChallengeTask.Code.HiddenOnWebsite>{

        public HiddenOnWebsiteMapper() {}

        public Challenges.Models.ChallengeTask.Code.HiddenOnWebsite Read(Dictionary<string, object> data) {
            // Both fields default to empty strings rather than null, so callers can use them as
            // text without a null check.
            return new Challenges.Models.ChallengeTask.Code.HiddenOnWebsite {
                url = Reader.String(data, "url", string.Empty),
                label = Reader.String(data, "label", string.Empty)
            };
        }

        public Dictionary<string, object> Write(Challenges.Models.ChallengeTask.Code.HiddenOnWebsite obj) {
            throw new NotSupportedException();
        }
    }
}
