/*
 * Holds an achievement's uid and its needed and checked-in flags within a challenge.
 */
namespace Challenges.Models
{
    public class AchievementStatus : IInChallengeStatus
    {
        public string uid { get; set; }
        public bool needed_for_challenge { get; set; }
        public bool already_checked_in { get; set; }
    }
}
