// Stand-in for StrangeIoC's base signal (strange.extensions.signal.impl): listeners of (signal, args), base of Peldevio's signals.
using System;
using System.Collections.Generic;
using strange.extensions.signal.api;

namespace strange.extensions.signal.impl
{
    public class BaseSignal : IBaseSignal
    {
        readonly List<Action<IBaseSignal, object[]>> listeners = new List<Action<IBaseSignal, object[]>>();
        readonly List<Action<IBaseSignal, object[]>> once = new List<Action<IBaseSignal, object[]>>();

        /// <summary>Calls the listeners, then the once-listeners (removed before they run).</summary>
        public virtual void Dispatch(object[] args)
        {
            foreach (var l in listeners.ToArray()) l(this, args);
            var current = once.ToArray();
            once.Clear();
            foreach (var l in current) l(this, args);
        }

        public void AddListener(Action<IBaseSignal, object[]> callback)
        {
            // A callback added twice is kept twice here and runs twice, unlike StrangeIoC, which
            // ignores the duplicate.
            listeners.Add(callback);
        }

        public void AddOnce(Action<IBaseSignal, object[]> callback)
        {
            once.Add(callback);
        }

        public void RemoveListener(Action<IBaseSignal, object[]> callback)
        {
            listeners.Remove(callback);
            once.Remove(callback);
        }

        public virtual List<Type> GetTypes()
        {
            return new List<Type>();
        }
    }
}
