/*
 * One sticker's challenge state: its id, whether it is needed, and whether it is already checked
 * in.
 */
namespace Challenges.Models
{
    public class StickerStatus : IInChallengeStatus
    {
        public long id { get; set; }
        public bool needed_for_challenge { get; set; }
        public bool already_checked_in { get; set; }
    }
}
