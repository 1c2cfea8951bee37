/*
 * Reads a challenge status: a due date, a participation flag and optional over, running and
 * requirements blocks, each handed to its own mapper. Write throws NotSupportedException.
 */
using System;
using Utils.Remote.Mapping;
using Challenges.Mappers;
using Challenges.Models;

using Peldevio.Collections;

using Reader = Utils.Remote.Mapping.Reader;

namespace Challenges.Mappers {
    
    public sealed class ChallengeStatusMapper : IDataMapper<Challenges.Models.ChallengeStatus> {
        
        public ChallengeStatusMapper() {}
        
		public Challenges.Models.ChallengeStatus Read(Dictionary<string, object> data) {
			// due_date stays the raw string from the API and is null when absent. participates
			// defaults to false.
			Challenges.Models.ChallengeStatus status = new Challenges.Models.ChallengeStatus {
				due_date = Reader.String(data, "due_date", null),
				participates = Reader.Bool(data, "participates", false)
			};

            // Each optional block is read only when its key is present, so a status may carry any
            // mix of over, running and requirements, including none. Absent blocks keep their
            // default.
            if (data.Has("over")) {
                status.over = Reader.Nested<Challenges.Models.ChallengeStatus.Over>(data, "over", new Challenges.Mappers.ChallengeStatus.OverMapper());
            }
            if (data.Has("running")) {
                status.running = Reader.Nested<Challenges.Models.ChallengeStatus.Running>(data, "running", new Challenges.Mappers.ChallengeStatus.RunningMapper());
            }
            if(data.Has("requirements")) {
                status.requirements = Reader.Nested<Challenges.Models.ChallengeStatus.Requirements>(data, "requirements", new Challenges.Mappers.ChallengeStatus.RequirementsMapper());
            }

			return status;
		}

		public Dictionary<string, object> Write(Challenges.Models.ChallengeStatus status) {
            throw new NotSupportedException();
		}
	}
}
