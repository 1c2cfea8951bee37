/*
 * A queue step that cross-fades an Animator into a named state and finishes once that state has
 * played through. Execute starts the fade and then a coroutine that waits for the state to become
 * current on layerIndex, and then for its normalized time to reach 1.
 */
using Peldevio.Async;
using System.Collections;
using UnityEngine;

namespace Peldevio.Queues
{
    public sealed class AnimatorCrossFade : Base
    {
        private readonly Animator animator;
        private readonly string target;
        private readonly float duration;
        private readonly int layerIndex;
        private readonly bool resetAnimation;

        public AnimatorCrossFade(
            Animator animator, 
            string target, 
            float duration = 0.25f, 
            int layerIndex = 0,
            bool resetAnimation = false) : base(false)
        {
            this.animator = animator;
            this.target = target;
            this.duration = duration;
            this.layerIndex = layerIndex;
            this.resetAnimation = resetAnimation;
        }


        protected override void Execute()
        {
            if (animator.isActiveAndEnabled)
            {
                if (resetAnimation)
                {
                    // The offset 0 starts the target state from its beginning on layerIndex.
                    animator.CrossFade(target, duration, layerIndex, 0);
                }
                else
                {
                    animator.CrossFade(target, duration);
                }

                CoroutineStarter.Instance.Add(waitForCrossFadeAndClip());
            }
            else
            {
                // An inactive animator cannot advance, so the step finishes at once.
                Finished();
            }
        }


        private IEnumerator waitForCrossFadeAndClip()
        {
            while (animator != null && animator.isActiveAndEnabled && !animator.GetCurrentAnimatorStateInfo(layerIndex).IsName(target))
            {
                yield return null;
            }

            // A looping state passes 1 after its first cycle, so the wait ends there. Destroying
            // or disabling the animator also ends either loop and still calls Finished.
            while (animator != null && animator.isActiveAndEnabled && animator.GetCurrentAnimatorStateInfo(layerIndex).normalizedTime < 1)
            {
                yield return null;
            }

            Finished();
        }
    }
}
