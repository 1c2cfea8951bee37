namespace Challenges.Models
{
    /// <summary>
    /// The user's standing in a challenge: over is set once it ended, running while it runs, and
    /// requirements tell what still keeps the user from taking part.
    /// </summary>
    public class ChallengeStatus
    {
        public class Over
        {
            public bool fulfilled { get; set; }
        }

        public class Running
        {
            public long seconds_left { get; set; }
        }

        public class Requirements
        {
            public class UserLevel
            {
                public long current_user_level { get; set; }
                public long min_level { get; set; }
                public bool fulfilled { get; set; }
            }

            public class AcceptTerms
            {
                public bool fulfilled { get; set; }
                public string terms_url { get; set; }
            }

            public bool user_can_participate { get; set; }
            public UserLevel user_level { get; set; }
            public AcceptTerms accept_terms { get; set; }
        }

        public string due_date { get; set; }
        public bool participates { get; set; }
        public Over over { get; set; }
        public Running running { get; set; }
        public Requirements requirements { get; set; }
    }
}
