/*
 * Reads the amount of a multi-codes task from an API dictionary. Writing back is not supported.
 */
using System;
using Utils.Remote.Mapping;
using Challenges.Mappers.ChallengeTask.Code;

using Peldevio.Collections;

using Reader = Utils.Remote.Mapping.Reader;

namespace Challenges.Mappers.ChallengeTask.Code {
    public class MultiCodesMapper : IDataMapper<Challenges.Models.ChallengeTask.Code.MultiCodes >{

        public MultiCodesMapper() {}

        public Challenges.Models.ChallengeTask.Code.MultiCodes Read(Dictionary<string, object> data) {
            // A missing amount reads as 0, unlike the -1 defaults that the level and sticker
            // mappers use for absent numbers.
            return new Challenges.Models.ChallengeTask.Code.MultiCodes {
                amount = Reader.Long(data, "amount", 0)
            };
        }

        public Dictionary<string, object> Write(Challenges.Models.ChallengeTask.Code.MultiCodes obj) {
            throw new NotSupportedException();
        }
    }
}
