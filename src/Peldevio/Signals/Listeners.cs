/*
 * Stores each registration as an attach and a detach action at the same index, so AddAll and
 * RemoveAll replay one list each in registration order. The lists are never cleared, so after
 * RemoveAll the same registrations can be attached again, which SectionMediator relies on between
 * visits.
 */
using System;
using System.Collections.Generic;

namespace Peldevio.Signals
{
    /// <summary>
    /// Records signal/listener pairs; nothing is attached until AddAll, and RemoveAll detaches
    /// them again. Register calls chain.
    /// </summary>
    public class Listeners
    {
        private readonly List<Action> attach = new List<Action>();
        private readonly List<Action> detach = new List<Action>();

        /// <summary>
        /// The closures capture listener itself, so remove passes the very delegate add registered,
        /// and SignalBase.Listen ignores it if AddAll runs twice.
        /// </summary>
        public Listeners Register(Signal signal, Action listener) =>
            Record(() => signal.AddListener(listener), () => signal.RemoveListener(listener));

        public Listeners Register<T>(Signal<T> signal, Action<T> listener) =>
            Record(() => signal.AddListener(listener), () => signal.RemoveListener(listener));

        public Listeners Register<T, U>(Signal<T, U> signal, Action<T, U> listener) =>
            Record(() => signal.AddListener(listener), () => signal.RemoveListener(listener));

        public void AddAll() => attach.ForEach(a => a());

        public void RemoveAll() => detach.ForEach(d => d());

        private Listeners Record(Action add, Action remove)
        {
            attach.Add(add);
            detach.Add(remove);
            return this;
        }
    }
}
