using Peldevio.Particles;
using Peldevio.Pooling;
using Peldevio.Queues;
using Peldevio.UI;
using UnityEngine;

namespace Scenes.Dashboard.Views.VirtualAlbum.Album.Pages.Slots
{
    /// <summary>
    /// Decors built from a mapping's prefab under its holder and reused: each play takes one, plays
    /// it on the target and gives it back.
    /// </summary>
    public abstract class DecorPool
    {
        private readonly Pool<Decor> pool;

        protected DecorPool(DecorMapping mapping)
        {
            pool = new Pool<Decor>(
                () => ViewHelper.AddChild(mapping.DecorHolder, mapping.DecorPrefab).GetComponent<Decor>(),
                decor => decor.gameObject.Destroy());
        }

        public IQueueable Play(Transform target)
        {
            var decor = pool.Acquire();
            decor.Reposition(target);
            return Q.Script(decor.Build(), Q.Delegation(() => pool.Release(decor)));
        }
    }
}
