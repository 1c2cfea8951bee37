/*
 * Declares text builders for a challenge's activation hint and for an item's info.
 */
namespace Challenges.Localizers
{
    public interface IChallengeInfoLocalizer
    {
        string ChallengeActivationHint(Models.Challenge challenge);

        string ChallengeItemInfo(Models.ChallengeItem item);
    }
}
