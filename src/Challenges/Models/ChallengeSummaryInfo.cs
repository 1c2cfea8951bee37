/*
 * Challenge summary that the dashboard bubble shows: an open count, and flags for a new or a
 * just-completed challenge.
 */
namespace Challenges.Models
{
    public class ChallengeSummaryInfo
    {
        public bool has_just_completed_challenge { get; set; }
        public bool has_new_challenge { get; set; }
        public long num_available_challenges { get; set; }
    }
}
