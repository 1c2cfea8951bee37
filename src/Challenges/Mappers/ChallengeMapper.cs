/*
 * Builds a Challenge from an API dictionary, with items and status read through their own mappers.
 * Writing throws NotSupportedException.
 */
using System;
using Utils.Remote.Mapping;
using Challenges.Mappers;
using Challenges.Models;

using Peldevio.Collections;

using Reader = Utils.Remote.Mapping.Reader;

namespace Challenges.Mappers {
    
    public sealed class ChallengeMapper : IDataMapper<Challenge> {
        
        public ChallengeMapper() {}

        public Challenge Read(Dictionary<string, object> data) {

            // A missing uid gives null, and a missing label or description gives an empty string.
            // Items go through ChallengeItemMapper one by one.
            Challenge challenge = new Challenge {
                uid = Reader.String(data, "challenge_uid", null),
                label = Reader.String(data, "label", string.Empty),
                description = Reader.String(data, "description", string.Empty),
                items = Reader.Lists.OfType(data, "items", new ChallengeItemMapper()),
                status = Reader.Nested(data, "status", new ChallengeStatusMapper())
            };

            // prize is set only when the key exists, so a challenge without one keeps the
            // Challenge default for prize.
            if (data.Has("prize")) {
                challenge.prize = Reader.Nested(data, "prize", new ChallengePrizeMapper());
            }

            return challenge;
        }

        public Dictionary<string, object> Write(Challenge challenge) {
            throw new NotSupportedException();
        }
    }
}
