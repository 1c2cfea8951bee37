// Stand-in for UnityEngine's Animator and legacy Animation (engine not available here): only the members src/ calls.
// No clips exist here, so every state or animation plays for a fixed length of simulated time.
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }

    public struct AnimatorStateInfo
    {
        readonly string name;

        internal AnimatorStateInfo(string name, float normalizedTime)
        {
            this.name = name;
            this.normalizedTime = normalizedTime;
        }

        /// <summary>Play-throughs so far: 1 or more once the state has played once.</summary>
        public float normalizedTime { get; }

        public bool IsName(string stateName)
        {
            return name != null && name == stateName;
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>How long each state takes to play once, in seconds.</summary>
        public const float StateLength = 0.5f;

        readonly Dictionary<int, KeyValuePair<string, float>> layers = new Dictionary<int, KeyValuePair<string, float>>();
        readonly Dictionary<string, int> homeLayers = new Dictionary<string, int>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        /// <summary>
        /// Starts the state at once (the fade is not modelled). Layer -1 means the layer that has the
        /// state: the one it was last played on with an explicit layer, else layer 0.
        /// </summary>
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = 0f)
        {
            int home;
            if (layer >= 0) homeLayers[stateName] = layer;
            else layer = homeLayers.TryGetValue(stateName, out home) ? home : 0;
            layers[layer] = new KeyValuePair<string, float>(stateName, Time.time - normalizedTimeOffset * StateLength);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            KeyValuePair<string, float> state;
            if (!layers.TryGetValue(layerIndex, out state)) return new AnimatorStateInfo(null, 0f);
            return new AnimatorStateInfo(state.Key, (Time.time - state.Value) / StateLength);
        }
    }

    public class Animation : Behaviour
    {
        /// <summary>How long each animation takes to play, in seconds.</summary>
        public const float Length = 0.5f;

        float endTime = -1f;

        public bool isPlaying { get { return Time.time < endTime; } }

        public bool Play()
        {
            endTime = Time.time + Length;
            return true;
        }

        public void Stop()
        {
            endTime = -1f;
        }
    }
}
