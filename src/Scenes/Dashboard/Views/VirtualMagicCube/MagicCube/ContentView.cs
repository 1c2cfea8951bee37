/*
 * Wraps a pooled cube content object. Init caches the transform and the first Animator on it or
 * its children, the setters write straight to the transform, and the pool shows or hides the
 * object by toggling its GameObject. BuildContentOut hands the cached animator to a queueable
 * cross-fade to the ContentOut state, so Init must run before it.
 */
using Peldevio.Mediation;
using Peldevio.Pooling;
using Peldevio.Queues;
using UnityEngine;

namespace Scenes.Dashboard.Views.VirtualMagicCube.MagicCube
{
    public class ContentView : View, IPoolable, IContent
    {
        private const string ContentOutAnimation = "ContentOut";

        public Transform Me { get; private set; }

        private Animator animator { get; set; }

        public virtual void Init()
        {
            Me = transform;
            animator = GetComponentInChildren<Animator>();
        }

        /// <summary>
        /// Write-only, so callers cannot read the position back through this view.
        /// </summary>
        public Vector3 Position
        {
            set
            {
                transform.position = value;
            }
        }

        public Vector3 LocalRotation
        {
            get
            {
                return transform.localEulerAngles;
            }
            set
            {
                transform.localEulerAngles = value;
            }
        }

        public Vector3 LocalScale
        {
            set
            {
                transform.localScale = value;
            }
        }

        public void Acquire()
        {
            gameObject.SetActive( true );
        }

        /// <summary>
        /// Deactivating keeps the object alive, so the pool can reuse it later.
        /// </summary>
        public void Release()
        {
            gameObject.SetActive( false );
        }

        public IQueueable BuildContentOut()
        {
            return new AnimatorCrossFade( animator, ContentOutAnimation, 0f, 0, false );
        }
    }
}
