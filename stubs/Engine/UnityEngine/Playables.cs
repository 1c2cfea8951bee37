// Stand-in for UnityEngine.Playables' PlayableDirector (engine not available here): only the members src/ calls.
// No timeline asset exists here, so a director plays for a fixed length of simulated time, then stops.
namespace UnityEngine.Playables
{
    public enum PlayState { Paused, Playing }

    public class PlayableDirector : Behaviour
    {
        /// <summary>The length of every timeline, in seconds.</summary>
        public const double Length = 0.5;

        float startTime;
        bool playing;

        public double duration { get { return Length; } }

        public double time
        {
            get
            {
                if (!playing) return 0;
                double t = Time.time - startTime;
                return t < Length ? t : Length;
            }
        }

        /// <summary>Playing until the duration has passed, then Paused (stopped).</summary>
        public PlayState state
        {
            get { return playing && Time.time - startTime < Length ? PlayState.Playing : PlayState.Paused; }
        }

        public void Play()
        {
            startTime = Time.time;
            playing = true;
        }

        public void Stop()
        {
            playing = false;
        }
    }
}
