using Peldevio.Collections;

namespace Challenges.Models
{
    /// <summary>
    /// One task of a challenge with the user's progress on it: done and needed, when sent.
    /// </summary>
    public class ChallengeItem
    {
        public List<long> progress { get; set; }
        public bool completed { get; set; }
        public ChallengeTask task { get; set; }
    }
}
