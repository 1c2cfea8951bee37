using System;
using System.Collections;
using UnityEngine;

namespace Peldevio.Async
{
    /// <summary>
    /// Delayed, repeated, debounced and throttled calls, on the shared coroutine starter and game
    /// time.
    /// </summary>
    public sealed class Timing : ITiming
    {
        public IDeferred After(int s, Action cb) { return After((float)s, cb); }
        public IDeferred After(float s, Action cb) { return Start(s, cb, false); }
        public IDeferred Every(int s, Action cb) { return Every((float)s, cb); }
        public IDeferred Every(float s, Action cb) { return Start(s, cb, true); }

        public IDebounce<T> Debounce<T>(Action<T> func, float wait, float? maxWait = null, bool leading = false, bool trailing = true)
        {
            return new Debouncer<T, object>((a, b) => func(a), wait, maxWait, leading, trailing);
        }

        public IDebounce<T, V> Debounce<T, V>(Action<T, V> func, float wait, float? maxWait = null, bool leading = false, bool trailing = true)
        {
            return new Debouncer<T, V>(func, wait, maxWait, leading, trailing);
        }

        /// <summary>
        /// A throttle is a debounce that waits at most its own wait time.
        /// </summary>
        public IDebounce<T> Throttle<T>(Action<T> func, float wait, bool leading = true, bool trailing = true)
        {
            return Debounce(func, wait, wait, leading, trailing);
        }

        public IDebounce<T, V> Throttle<T, V>(Action<T, V> func, float wait, bool leading = true, bool trailing = true)
        {
            return Debounce(func, wait, wait, leading, trailing);
        }

        private static Deferred Start(float seconds, Action cb, bool repeat)
        {
            var deferred = new Deferred();
            CoroutineStarter.Instance.Add(Run(seconds, cb, repeat));
            return deferred;
        }

        private static IEnumerator Run(float seconds, Action cb, bool repeat)
        {
            do
            {
                yield return new WaitForSeconds(seconds);
                cb();
            } while (repeat);
        }

        private sealed class Deferred : IDeferred
        {
        }

        private sealed class Debouncer<T, V> : IDebounce<T>, IDebounce<T, V>
        {
            private readonly Action<T, V> func;
            private readonly float wait;
            private readonly float? maxWait;
            private readonly bool leading, trailing;
            private bool pending, running;
            private T arg0;
            private V arg1;
            private float lastCall, firstCall;

            public Debouncer(Action<T, V> func, float wait, float? maxWait, bool leading, bool trailing)
            {
                this.func = func;
                this.wait = wait;
                this.maxWait = maxWait;
                this.leading = leading;
                this.trailing = trailing;
            }

            public void Call(T arg) { Call(arg, default(V)); }

            public void Call(T a0, V a1)
            {
                arg0 = a0;
                arg1 = a1;
                lastCall = Time.time;
                if (running) { pending = true; return; }
                running = true;
                firstCall = lastCall;
                pending = !leading;
                if (leading) func(a0, a1);
                CoroutineStarter.Instance.Add(Watch());
            }

            public void Abort() { pending = false; running = false; }

            public void Flush()
            {
                if (pending) func(arg0, arg1);
                Abort();
            }

            private IEnumerator Watch()
            {
                while (running && Time.time - lastCall < wait && (maxWait == null || Time.time - firstCall < maxWait.Value))
                {
                    yield return null;
                }
                if (!running) yield break;
                if (trailing && pending) func(arg0, arg1);
                Abort();
            }
        }
    }
}
