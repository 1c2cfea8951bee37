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
        readonly Animator animator;
        readonly int layer;

        internal AnimatorStateInfo(string name, float normalizedTime, Animator animator, int layer)
        {
            this.name = name;
            this.normalizedTime = normalizedTime;
            this.animator = animator;
            this.layer = layer;
        }

        /// <summary>Play-throughs so far: 1 or more once the state has played once.</summary>
        public float normalizedTime { get; }

        /// <summary>True for the layer's state, or for a state played with no known layer, which this layer then holds.</summary>
        public bool IsName(string stateName)
        {
            return name != null && name == stateName || animator != null && animator.Place(stateName, layer);
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>How long each state takes to play once, in seconds.</summary>
        public const float StateLength = 0.5f;

        readonly Dictionary<int, KeyValuePair<string, float>> layers = new Dictionary<int, KeyValuePair<string, float>>();
        readonly Dictionary<string, int> homeLayers = new Dictionary<string, int>();

        readonly Dictionary<string, float> unplaced = new Dictionary<string, float>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        /// <summary>
        /// Starts the state at once (the fade is not modelled). Layer -1 means the layer that has the
        /// state: with no controller here, that is the one it was last played on, and a state whose
        /// layer is not known yet takes the first layer that is asked for it by name.
        /// </summary>
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = 0f)
        {
            var start = Time.time - normalizedTimeOffset * StateLength;
            int home;
            if (layer >= 0) homeLayers[stateName] = layer;
            else if (homeLayers.TryGetValue(stateName, out home)) layer = home;
            else
            {
                unplaced[stateName] = start;
                return;
            }
            layers[layer] = new KeyValuePair<string, float>(stateName, start);
        }

        internal bool Place(string stateName, int layer)
        {
            float start;
            if (!unplaced.TryGetValue(stateName, out start)) return false;
            unplaced.Remove(stateName);
            homeLayers[stateName] = layer;
            layers[layer] = new KeyValuePair<string, float>(stateName, start);
            return true;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            KeyValuePair<string, float> state;
            if (!layers.TryGetValue(layerIndex, out state)) return new AnimatorStateInfo(null, 0f, this, layerIndex);
            return new AnimatorStateInfo(state.Key, (Time.time - state.Value) / StateLength, this, layerIndex);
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
