/*
 * A pooled particle effect that plays its systems at a chosen spot and can trail a transform.
 * Build and BuildWithIndexes return a queue script that plays particles and then waits Duration.
 * Reposition sets where it shows, and the pool shows and hides it through Acquire and Release.
 */
using Peldevio.Mediation;
using Peldevio.Pooling;
using Peldevio.Queues;
using Peldevio.UI;
using UnityEngine;

namespace Peldevio.Particles
{
    public sealed class Decor : View, IPoolable
    {
        [Reference(ReferenceType.Required)] public ParticleSystem[] Particles = null;
        public float Duration = 1;

        private Transform target;
        private bool followTarget = false;

        private void Update()
        {
            if (followTarget && target != null)
            {
                // Copied every frame while following; a destroyed target compares equal to null
                // and stops the copy.
                transform.position = target.position;
            }
        }

        public IQueueable Build()
        {
            var play = Q.Delegation(() => Particles.ForEach(safePlay));
            // The wait is Duration alone, whatever the particles' own lengths are.
            var wait = Q.Timeout(Duration);

            return Q.Script(play, wait);
        }

        public IQueueable BuildWithIndexes(int[] particleIndexes)
        {
            var play = Q.Delegation(() => particleIndexes.ForEach((index) =>
            {
                // Out-of-range indexes are skipped, so [0, 5] on three systems plays only the
                // first.
                if (index >= 0 && index < Particles.Length)
                {
                    safePlay(Particles[index]);
                }
            }));

            var wait = Q.Timeout(Duration);
            return Q.Script(play, wait);
        }

        public void Reposition(Transform target, bool followTarget = false)
        {
            transform.position = target.position;
            this.target = target;
            this.followTarget = followTarget;
        }

        public void Acquire()
        {
            if (IsDestroyed) { return; }

            gameObject.SetActive(true);
        }

        public void Release()
        {
            if (IsDestroyed) { return; }

            // Release keeps target and followTarget, so a reused decor follows its old target
            // until Reposition runs again.
            gameObject.SetActive(false);
        }

        private void safePlay(ParticleSystem particle)
        {
            if (particle != null) { particle.Play(); }
        }
    }
}
