using System;
using strange.extensions.signal.api;

namespace Peldevio.Signals
{
    /// <summary>
    /// Listener bookkeeping shared by the signals. Each callback is held once; a once-listener is
    /// dropped before it runs. Dispatch works on a snapshot, but skips a listener that an earlier
    /// one removed. Strange code sees every signal as an IBaseSignal with untyped arguments.
    /// </summary>
    public abstract class SignalBase : IBaseSignal
    {
        private readonly System.Collections.Generic.List<Delegate> listeners = new System.Collections.Generic.List<Delegate>();
        private readonly System.Collections.Generic.List<Delegate> once = new System.Collections.Generic.List<Delegate>();
        private readonly Type[] types;

        protected SignalBase(params Type[] types)
        {
            this.types = types;
        }

        protected void Listen(Delegate callback, bool isOnce)
        {
            if (listeners.Contains(callback)) return;
            listeners.Add(callback);
            if (isOnce) once.Add(callback);
        }

        protected void Unlisten(Delegate callback)
        {
            listeners.Remove(callback);
            once.Remove(callback);
        }

        /// <summary>
        /// Runs each listener: typed ones through call, untyped (IBaseSignal) ones with args.
        /// </summary>
        protected void Send(object[] args, Action<Delegate> call)
        {
            foreach (var callback in listeners.ToArray())
            {
                if (!listeners.Contains(callback)) continue;
                if (once.Remove(callback)) listeners.Remove(callback);
                var untyped = callback as Action<IBaseSignal, object[]>;
                if (untyped != null) untyped(this, args);
                else call(callback);
            }
        }

        protected abstract void DispatchArgs(object[] args);

        void IBaseSignal.Dispatch(object[] args) => DispatchArgs(args);

        void IBaseSignal.AddListener(Action<IBaseSignal, object[]> callback) => Listen(callback, false);

        void IBaseSignal.AddOnce(Action<IBaseSignal, object[]> callback) => Listen(callback, true);

        void IBaseSignal.RemoveListener(Action<IBaseSignal, object[]> callback) => Unlisten(callback);

        System.Collections.Generic.List<Type> IBaseSignal.GetTypes() => new System.Collections.Generic.List<Type>(types);
    }

    /// <summary>
    /// A signal without payload.
    /// </summary>
    public class Signal : SignalBase
    {
        public void AddListener(Action callback) => Listen(callback, false);

        public void AddOnce(Action callback) => Listen(callback, true);

        public void RemoveListener(Action callback) => Unlisten(callback);

        public void Dispatch() => Send(new object[0], callback => ((Action)callback)());

        protected override void DispatchArgs(object[] args) => Dispatch();
    }

    /// <summary>
    /// A signal carrying one value.
    /// </summary>
    public class Signal<T> : SignalBase
    {
        public Signal() : base(typeof(T)) { }

        public void AddListener(Action<T> callback) => Listen(callback, false);

        public void AddOnce(Action<T> callback) => Listen(callback, true);

        public void RemoveListener(Action<T> callback) => Unlisten(callback);

        public void Dispatch(T value) => Send(new object[] { value }, callback => ((Action<T>)callback)(value));

        protected override void DispatchArgs(object[] args) => Dispatch((T)args[0]);
    }

    /// <summary>
    /// A signal carrying two values.
    /// </summary>
    public class Signal<T, U> : SignalBase
    {
        public Signal() : base(typeof(T), typeof(U)) { }

        public void AddListener(Action<T, U> callback) => Listen(callback, false);

        public void AddOnce(Action<T, U> callback) => Listen(callback, true);

        public void RemoveListener(Action<T, U> callback) => Unlisten(callback);

        public void Dispatch(T first, U second) => Send(new object[] { first, second }, callback => ((Action<T, U>)callback)(first, second));

        protected override void DispatchArgs(object[] args) => Dispatch((T)args[0], (U)args[1]);
    }
}
