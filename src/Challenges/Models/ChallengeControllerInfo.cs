using Peldevio.Collections;

namespace Challenges.Models
{
    /// <summary>
    /// The challenge shown and the uids of all challenges the user can look at.
    /// </summary>
    public class ChallengeControllerInfo
    {
        public Challenge current_challenge { get; set; }
        public List<string> available_challenges { get; set; }

        public bool HasChallenges
        {
            get { return current_challenge != null; }
        }
    }
}
