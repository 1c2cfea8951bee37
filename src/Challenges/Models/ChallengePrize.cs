/*
 * Plain data for a challenge's prize: a label, a description and an image URL.
 */
namespace Challenges.Models
{
    public class ChallengePrize
    {
        public string label { get; set; }
        public string description { get; set; }
        public string image_url { get; set; }
    }
}
