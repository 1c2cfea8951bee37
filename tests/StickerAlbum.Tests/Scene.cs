using System;
using System.Linq;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StickerAlbum.Tests
{
    /// <summary>
    /// Base of the tests: an empty scene and frame loop for each test.
    /// </summary>
    public abstract class Scene : IDisposable
    {
        protected Scene()
        {
            Frames.Reset();
        }

        public virtual void Dispose()
        {
            Frames.Reset();
        }

        /// <summary>
        /// The active object whose name is given, or the end of whose path it is.
        /// </summary>
        protected static GameObject Find(string name)
        {
            return Frames.Roots.SelectMany(All).FirstOrDefault(go => go.activeInHierarchy && go.name == name);
        }

        private static System.Collections.Generic.IEnumerable<GameObject> All(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform)
                foreach (var d in All(child.gameObject)) yield return d;
        }

        /// <summary>
        /// A context with the given bindings, as the app's own context makes them.
        /// </summary>
        protected sealed class TestContext : MVCSContext
        {
            private static Action<IInjectionBinder> bind;

            private TestContext() : base(new GameObject("Context").AddComponent<ContextView>()) { }

            public static IInjectionBinder Start(Action<IInjectionBinder> bindings)
            {
                bind = bindings;
                return new TestContext().injectionBinder;
            }

            protected override void mapBindings()
            {
                bind(injectionBinder);
            }
        }
    }
}
