namespace Achievements.Models
{
    /// <summary>
    /// An achievement the user received; seen once it was shown.
    /// </summary>
    public class Achievement
    {
        public string uid { get; set; }
        public bool seen { get; set; }
    }
}
