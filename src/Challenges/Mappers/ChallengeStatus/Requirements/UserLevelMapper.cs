/*
 * Reads the user level requirement of a challenge and is used by RequirementsMapper when
 * user_level is present. Write throws NotSupportedException.
 */
using System;
using Utils.Remote.Mapping;

using Peldevio.Collections;

using Reader = Utils.Remote.Mapping.Reader;

namespace Challenges.Mappers.ChallengeStatus.Requirements {
    public class UserLevelMapper : IDataMapper<Challenges.Models.ChallengeStatus.Requirements.UserLevel> {

        public UserLevelMapper() {}

        public Challenges.Models.ChallengeStatus.Requirements.UserLevel Read(Dictionary<string, object> data) {
            // Both levels default to -1 when absent, so a reader can tell a missing level from
            // level 0. fulfilled defaults to false.
            return new Challenges.Models.ChallengeStatus.Requirements.UserLevel {
                current_user_level = Reader.Long(data, "current_user_level", -1),
                min_level = Reader.Long(data, "min_level", -1),
                fulfilled = Reader.Bool(data, "fulfilled", false)
            };
        }

        public Dictionary<string, object> Write(Challenges.Models.ChallengeStatus.Requirements.UserLevel obj) {
            throw new NotSupportedException();
        }
    }
}
