/*
 * A queue step that plays a PlayableDirector and finishes when playback ends.
 */
using Peldevio.Async;
using System.Collections;
using UnityEngine.Playables;

namespace Peldevio.Queues
{
    public sealed class DirectorPlayer : Base
    {
        public PlayableDirector director;

        public DirectorPlayer(PlayableDirector director) : base(false)
        {
            this.director = director;
        }

        protected override void Execute()
        {
            if (director.isActiveAndEnabled)
            {
                director.Play();
                CoroutineStarter.Instance.Add(waitForPlaybackEnd());
            }
            else
            {
                Finished();
            }
        }

        private IEnumerator waitForPlaybackEnd()
        {
            // Stopping or pausing the director, disabling or destroying it, or reaching its
            // duration all end the wait; an inactive director in Execute finishes at once.
            while (director != null && director.isActiveAndEnabled && director.state == PlayState.Playing && director.time < director.duration)
            {
                yield return null;
            }

            Finished();
        }
    }
}
