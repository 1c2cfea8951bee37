namespace Achievements.Models
{
    /// <summary>
    /// An achievement the user received; seen once it was shown. Its type says whether it comes
    /// with confetti.
    /// </summary>
    public class Achievement
    {
        public string uid { get; set; }
        public string type { get; set; }
        public bool seen { get; set; }
    }
}
