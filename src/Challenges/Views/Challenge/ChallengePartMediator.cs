using Challenges.Controllers;
using Peldevio.Sections;

namespace Challenges.Views.Challenge
{
    /// <summary>
    /// Base of the mediators of the challenge's parts: each renders the current challenge when
    /// the section prepares and again whenever a challenge arrives.
    /// </summary>
    public abstract class ChallengePartMediator : SubSectionMediator
    {
        [Inject] public IChallengeController Controller { get; set; }

        protected override void Init()
        {
            EarlyListeners.Register(Controller.GetChallenge, Prepare);
        }

        protected override void Prepare()
        {
            Render(Controller.Info.current_challenge);
        }

        protected abstract void Render(Models.Challenge challenge);
    }
}
