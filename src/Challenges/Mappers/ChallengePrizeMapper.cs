/*
 * Reads a challenge prize's label, description and image URL from an API dictionary, each null
 * when missing. Write is not supported.
 */
using System;
using Utils.Remote.Mapping;
using Challenges.Mappers;
using Challenges.Models;

using Peldevio.Collections;

using Reader = Utils.Remote.Mapping.Reader;

namespace Challenges.Mappers {
    
    public sealed class ChallengePrizeMapper : IDataMapper<ChallengePrize> {
        
        public ChallengePrizeMapper() {}

        public ChallengePrize Read(Dictionary<string, object> data) {
            // No field is required, so an empty dictionary gives a prize with all three values
            // null.
            return new ChallengePrize {
                label = Reader.String(data, "label", null),
                description = Reader.String(data, "description", null),
                image_url = Reader.String(data, "image_url", null)
            };
        }

        public Dictionary<string, object> Write(ChallengePrize prize) {
            throw new NotSupportedException();
        }
    }
}
