/*
 * Extends Model so each write through the indexer or Update sends one ChangeSignal listing the
 * written keys that pass the watch filter.
 */
using System;
using Peldevio.Collections;
using Peldevio.Signals;

namespace Utils.Models
{
    /// <summary>
    /// A model that signals which attributes were set. With attribute names given, only those are
    /// signalled; with none, all of them.
    /// </summary>
    public class EventModel : Model
    {
        private readonly string[] watched;

        public readonly Signal<ChangedAttributes> ChangeSignal = new Signal<ChangedAttributes>();

        public EventModel(params string[] watched)
        {
            this.watched = watched;
        }

        protected object Val(string key)
        {
            return Val(key, null);
        }

        protected override void Set(string key, object value)
        {
            base.Set(key, value);
            // Fires even when the new value equals the old one.
            signal(new[] { key });
        }

        public override void Update(Dictionary<string, object> data)
        {
            base.Update(data);
            // The base Update writes the dictionary directly rather than through Set, so all its
            // keys come in one signal; an empty dictionary sends none.
            signal(new List<string>(data.Keys).ToArray());
        }

        private void signal(string[] keys)
        {
            var changed = Array.FindAll(keys, key => watched.Length == 0 || Array.IndexOf(watched, key) >= 0);
            if (changed.Length > 0)
            {
                ChangeSignal.Dispatch(new ChangedAttributes(changed));
            }
        }
    }
}
