/*
 * Reads the amount of a single-codes task from an API dictionary. Write throws
 * NotSupportedException.
 */
using System;
using Utils.Remote.Mapping;
using Challenges.Mappers.ChallengeTask.Code;

using Peldevio.Collections;

using Reader = Utils.Remote.Mapping.Reader;

namespace Challenges.Mappers.ChallengeTask.Code {
    public class SingleCodesMapper : IDataMapper<Challenges.Models.ChallengeTask.Code.SingleCodes>{

        public SingleCodesMapper() {}

        public Challenges.Models.ChallengeTask.Code.SingleCodes Read(Dictionary<string, object> data) {
            // Has the same shape as the multi-codes mapper: only amount is read, and a missing
            // value gives 0.
            return new Challenges.Models.ChallengeTask.Code.SingleCodes {
                amount = Reader.Long(data, "amount", 0)
            };
        }

        public Dictionary<string, object> Write(Challenges.Models.ChallengeTask.Code.SingleCodes obj) {
            throw new NotSupportedException();
        }
    }
}
