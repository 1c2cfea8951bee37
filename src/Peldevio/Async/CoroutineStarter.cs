using System.Collections;
using UnityEngine;

namespace Peldevio.Async
{
    /// <summary>
    /// Runs coroutines for code that has no MonoBehaviour of its own, on one object kept across
    /// scenes.
    /// </summary>
    public sealed class CoroutineStarter : MonoBehaviour, ICoroutineStarter
    {
        private static CoroutineStarter instance;

        public static CoroutineStarter Instance
        {
            get
            {
                if (instance == null)
                {
                    var holder = new GameObject("_CoroutineStarter");
                    DontDestroyOnLoad(holder);
                    instance = holder.AddComponent<CoroutineStarter>();
                }
                return instance;
            }
        }

        public ICoroutine Add(IEnumerator task)
        {
            return new Handle(StartCoroutine(task));
        }

        public void Remove(ICoroutine coroutine)
        {
            StopCoroutine(((Handle)coroutine).Coroutine);
        }

        private sealed class Handle : ICoroutine
        {
            public readonly Coroutine Coroutine;
            public Handle(Coroutine coroutine) { Coroutine = coroutine; }
        }
    }
}
