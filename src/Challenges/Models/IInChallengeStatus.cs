/*
 * Exposes read-only flags for whether an item is needed for a challenge and whether it is already
 * checked in.
 */
namespace Challenges.Models
{
    public interface IInChallengeStatus
    {
        bool needed_for_challenge { get; }
        bool already_checked_in { get; }
    }
}
