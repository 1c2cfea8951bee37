/*
 * Reads the status block of a finished challenge, which holds a single fulfilled flag.
 * ChallengeStatusMapper calls it only when an over key exists.
 */
using System;
using Utils.Remote.Mapping;
using Challenges.Mappers.ChallengeStatus;

using Peldevio.Collections;

using Reader = Utils.Remote.Mapping.Reader;

namespace Challenges.Mappers.ChallengeStatus {
    public class OverMapper : IDataMapper<Challenges.Models.ChallengeStatus.Over> {

        public OverMapper() {}

        public Challenges.Models.ChallengeStatus.Over Read(Dictionary<string, object> data) {
            // A missing flag reads as false, meaning not fulfilled.
            return new Challenges.Models.ChallengeStatus.Over {
                fulfilled = Reader.Bool(data, "fulfilled", false)
            };
        }

        public Dictionary<string, object> Write(Challenges.Models.ChallengeStatus.Over obj) {
            throw new NotSupportedException();
        }
    }
}
