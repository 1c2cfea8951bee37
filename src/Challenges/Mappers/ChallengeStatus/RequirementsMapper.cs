/*
 * Reads a challenge's participation requirements: a participation flag plus optional user level
 * and accept-terms blocks, each through its own mapper. Writing is not supported.
 */
using System;
using Utils.Remote.Mapping;

using Peldevio.Collections;

using Reader = Utils.Remote.Mapping.Reader;

namespace Challenges.Mappers.ChallengeStatus {    
    public sealed class RequirementsMapper : IDataMapper<Challenges.Models.ChallengeStatus.Requirements> {

        public RequirementsMapper() {}

        public Challenges.Models.ChallengeStatus.Requirements Read(Dictionary<string, object> data) {

            // Only this flag is read unconditionally, and a missing value means false.
            Challenges.Models.ChallengeStatus.Requirements requirements = new Challenges.Models.ChallengeStatus.Requirements {
                user_can_participate = Reader.Bool(data, "user_can_participate", false)
            };

            // Each nested block is read only when its key exists; otherwise the field keeps the
            // Requirements default. For example, {"user_can_participate": true} yields the flag
            // and no nested blocks.
            if (data.Has("user_level")) {
                requirements.user_level = Reader.Nested<Challenges.Models.ChallengeStatus.Requirements.UserLevel>(data, "user_level", new Challenges.Mappers.ChallengeStatus.Requirements.UserLevelMapper());
            }
            if (data.Has("accept_terms")) {
                requirements.accept_terms = Reader.Nested<Challenges.Models.ChallengeStatus.Requirements.AcceptTerms>(data, "accept_terms", new Challenges.Mappers.ChallengeStatus.Requirements.AcceptTermsMapper());
            }

            return requirements;
        }

        public Dictionary<string, object> Write(Challenges.Models.ChallengeStatus.Requirements requirements) {
            throw new NotSupportedException();
        }
    }
}
