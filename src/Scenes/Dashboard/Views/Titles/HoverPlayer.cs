/*
 * Cross-fades the Animator to a hover state or back to a return state, each over HoverDuration
 * seconds.
 */
using Peldevio.Queues;
using UnityEngine;

namespace Scenes.Dashboard.Views.Titles {
    public sealed class HoverPlayer : MonoBehaviour {

        private const string HoverAnimation = "HoverAnimation";
        private const string ReturnAnimation = "Return";

        public Animator Animator;

        /// <summary>
        /// Shared by both directions; the default is 0.3 seconds.
        /// </summary>
        public float HoverDuration = 0.3f;

        public void Hover() {
            new AnimatorCrossFade(Animator, HoverAnimation, HoverDuration).Play();
        }

        public void Return() {
            new AnimatorCrossFade(Animator, ReturnAnimation, HoverDuration).Play();
        }
        
    }
}
