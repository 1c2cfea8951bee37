/*
 * Reads the terms requirement of a challenge: whether it is fulfilled and the terms link.
 * RequirementsMapper uses it only when accept_terms is present.
 */
using System;
using Utils.Remote.Mapping;
using Challenges.Mappers.ChallengeStatus.Requirements;

using Peldevio.Collections;

using Reader = Utils.Remote.Mapping.Reader;

namespace Challenges.Mappers.ChallengeStatus.Requirements {
    public class AcceptTermsMapper : IDataMapper<Challenges.Models.ChallengeStatus.Requirements.AcceptTerms> {

        public AcceptTermsMapper() {}

        public Challenges.Models.ChallengeStatus.Requirements.AcceptTerms Read(Dictionary<string, object> data) {
            // A missing fulfilled reads as false and a missing terms_url as null, so callers must
            // handle a requirement without a link.
            return new Challenges.Models.ChallengeStatus.Requirements.AcceptTerms {
                fulfilled = Reader.Bool(data, "fulfilled", false),
                terms_url = Reader.String(data, "terms_url", null)
            };
        }

        public Dictionary<string, object> Write(Challenges.Models.ChallengeStatus.Requirements.AcceptTerms obj) {
            throw new NotSupportedException();
        }
    }
}
