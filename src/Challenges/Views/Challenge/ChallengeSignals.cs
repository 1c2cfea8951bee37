using Peldevio.Signals;

namespace Challenges.Views.Challenge
{
    /// <summary>
    /// What the challenge's parts ask of the section, which sends it and fetches the challenge
    /// again.
    /// </summary>
    public sealed class ChallengeSignals
    {
        public readonly Signal Participate = new Signal();
        public readonly Signal AcceptTerms = new Signal();
    }
}
