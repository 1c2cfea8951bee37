using System;
using Peldevio.Queues;

namespace Peldevio.Sections
{
    /// <summary>
    /// Switches between mapped sections and keeps the history for Back. A switch plays the
    /// current section out, then prepares the incoming one and plays it in; a switch asked for
    /// during another one waits for it to end.
    /// </summary>
    public sealed class Switcher : ISwitcher
    {
        private readonly RouteMap map = new RouteMap();
        private readonly RouteHistory history = new RouteHistory();
        private readonly System.Collections.Generic.Queue<Action> waiting = new System.Collections.Generic.Queue<Action>();
        private bool switching;

        public SwitchSignals Signals { get; } = new SwitchSignals();
        public RouteEntry Current { get; private set; }

        public RouteHistoryEntry CurrentHistoryEntry
        {
            get { return history.IsEmpty ? null : history.Peek(); }
        }

        public RouteEntry Map(string key, ISection section)
        {
            return map.Add(key, section);
        }

        public void To(string target, object data = null)
        {
            run(() => { map.Get(target); history.Add(target, data); return target; });
        }

        public void RootAndTo(string target, object data = null, object rootData = null)
        {
            run(() => { map.Get(target); history.ResetTo(map.Root.Name, rootData); history.Add(target, data); return target; });
        }

        public void ForgetAndTo(string target, object data = null)
        {
            run(() =>
            {
                map.Get(target);
                if (!history.IsEmpty) history.Pop();
                history.Add(target, data);
                return target;
            });
        }

        /// <summary>
        /// Rewrites the current history entry only; no transition runs.
        /// </summary>
        public void ReplaceCurrent(string target, object data = null)
        {
            history.ReplaceCurrent(target, data);
        }

        /// <summary>
        /// Goes back to the previous entry with the data it was opened with; the first entry stays.
        /// </summary>
        public void Back()
        {
            run(() =>
            {
                if (history.IsEmpty) return null;
                var current = history.Pop();
                if (history.IsEmpty)
                {
                    history.Add(current.Name, current.Data);
                    return null;
                }
                return history.Peek().Name;
            });
        }

        private void run(Func<string> step)
        {
            if (switching)
            {
                waiting.Enqueue(() => run(step));
                return;
            }
            var target = step();
            if (target == null) return;
            // An unmapped key throws before the history or the switcher's state change.
            var to = map.Get(target);
            switching = true;
            var from = Current;
            var data = history.Peek().Data;
            var script = Q.Script(Q.Delegation(() => Signals.ToStart.Dispatch(target)));
            if (from != null)
            {
                script.Add(Q.Delegation(() => Signals.FromStart.Dispatch(from.Name)));
                script.Add(from.Section.Out());
                script.Add(Q.Delegation(() => Signals.FromFinish.Dispatch(from.Name)));
            }
            script.Add(to.Section.Prepare(target, data));
            script.Add(Q.Delegation(() => Current = to));
            script.Add(to.Section.In());
            script.Play(() =>
            {
                switching = false;
                Signals.ToFinish.Dispatch(target);
                if (waiting.Count > 0) waiting.Dequeue()();
            });
        }
    }
}
