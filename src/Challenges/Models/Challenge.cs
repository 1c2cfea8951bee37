using Peldevio.Collections;

namespace Challenges.Models
{
    /// <summary>
    /// A challenge as the server describes it; the prize is null when there is none.
    /// </summary>
    public class Challenge
    {
        public string uid { get; set; }
        public string label { get; set; }
        public string description { get; set; }
        public List<ChallengeItem> items { get; set; }
        public ChallengeStatus status { get; set; }
        public ChallengePrize prize { get; set; }
    }
}
