/*
 * Reads the status block of a running challenge, which holds the remaining time in seconds.
 * ChallengeStatusMapper uses it when a running key exists.
 */
using System;
using Utils.Remote.Mapping;
using Challenges.Mappers.ChallengeStatus;

using Peldevio.Collections;

using Reader = Utils.Remote.Mapping.Reader;

namespace Challenges.Mappers.ChallengeStatus {
    public class RunningMapper : IDataMapper<Challenges.Models.ChallengeStatus.Running> {

        public RunningMapper() {}

        public Challenges.Models.ChallengeStatus.Running Read(Dictionary<string, object> data) {
            // A missing seconds_left reads as -1, not 0, so an absent value is not mistaken for
            // time that has run out.
            return new Challenges.Models.ChallengeStatus.Running {
                seconds_left = Reader.Long(data, "seconds_left", -1)
            };
        }

        public Dictionary<string, object> Write(Challenges.Models.ChallengeStatus.Running obj) {
            throw new NotSupportedException();
        }
    }
}
