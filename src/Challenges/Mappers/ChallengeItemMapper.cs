/*
 * Reads one challenge item from an API dictionary, with progress, a completion flag and a task.
 * Writing is not supported.
 */
using System;
using Utils.Remote.Mapping;
using Challenges.Mappers;
using Challenges.Models;

using Peldevio.Collections;

using Reader = Utils.Remote.Mapping.Reader;
using List = Peldevio.Collections.List<object>;

namespace Challenges.Mappers {
    
    public sealed class ChallengeItemMapper : IDataMapper<ChallengeItem> {
        
        public ChallengeItemMapper() {}

        public ChallengeItem Read(Dictionary<string, object> data) { //this is the API result
            Dictionary<string, object> nesting = new Dictionary<string, object> {{"task", data}}; //nest all values under the task key

            // The task mapper therefore gets the same flat dictionary, so task fields sit beside
            // progress and completed rather than under a task key of their own.
            return new ChallengeItem {
                progress = Reader.Lists.Long(data, "progress", new Peldevio.Collections.List<long>(0)),
                completed = Reader.Bool(data, "completed", false),
                task = Reader.Nested(nesting, "task", new ChallengeTaskMapper())
            };
        }

        public Dictionary<string, object> Write(ChallengeItem item) {
            throw new NotSupportedException();
        }
    }
}
