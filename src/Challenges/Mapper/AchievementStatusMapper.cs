/*
 * Converts positional status arrays from the API into AchievementStatus objects.
 */
using Challenges.Models;
using Peldevio.Collections;

namespace Challenges.Mapper {

    public class AchievementStatusMapper  {

        public AchievementStatusMapper() {}

        /// <summary>
        /// Fields are read by position and only if present. For example, ["a1", true] sets uid and
        /// needed_for_challenge and leaves already_checked_in at its default. The bool casts
        /// require real bool values.
        /// </summary>
        public AchievementStatus Read(List<object> data) {
            AchievementStatus result = new AchievementStatus();
            if (data.Count > 0) result.uid = data[0] as string;
            if (data.Count > 1) result.needed_for_challenge = (bool)data[1];
            if (data.Count > 2) result.already_checked_in = (bool)data[2];
            return result;
        }

        public List<AchievementStatus> ReadList(List<object> data) {
            List<AchievementStatus> result = new List<AchievementStatus>();
            data.ForEach((d) => {
                List<object> statusData = d as List<object>;
                // Entries that are not lists are skipped instead of producing empty statuses.
                if (statusData == null) return;
                result.Add(Read(statusData));
            });
            return result;
        }
    }
}
