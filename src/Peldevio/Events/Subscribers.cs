using System;
using System.Collections.Generic;

namespace Peldevio.Events
{
    /// <summary>
    /// Represents a bag of subscribers
    /// </summary>
    public class Subscribers<TPayload>
    {
        private List<Action<TPayload>> list = new List<Action<TPayload>>();

        /// <summary>
        /// Adds a new subscriber. Calling Trigger will invoke the subscriber.
        /// </summary>
        public void Add(Action<TPayload> subscriber)
        {
            // Delegate equality decides duplicates, so the same method on the same target is
            // stored once.
            if (list.Contains(subscriber))
            {
                return;
            }
            list.Add(subscriber);
        }

        /// <summary>
        /// Removes a subscriber
        /// </summary>
        public void Remove(Action<TPayload> subscriber)
        {
            list.Remove(subscriber);
        }

        /// <summary>
        /// Returns true when there is the subscriber was seen before. In detail this
        /// means that if you are in an invocation, it will return true.
        /// </summary>
        public bool Has(Action<TPayload> subscriber)
        {
            return list.Contains(subscriber);
        }

        /// <summary>
        /// Determines if no subscribers have been added.
        /// </summary>
        public bool IsEmpty { get { return list.Count == 0; } }

        /// <summary>
        /// Triggers all subscribed subscribers with the given payload.
        /// </summary>
        public void Trigger(TPayload payload)
        {
            // Take a snapshot of the size before
            foreach (var subscriber in list.ToArray())
            {
                // A subscriber removed during this trigger is skipped because the snapshot is
                // rechecked against the live list.
                if (subscriber == null) { continue; }
                if (!Has(subscriber)) { continue; }
                subscriber(payload);
            }
        }
    }

    /// <summary>
    /// Represents a bag of subscribers
    /// </summary>
    public class Subscribers
    {
        /// <summary>
        /// Plain delegate list; order of Add is order of invocation.
        /// </summary>
        private List<Action> list = new List<Action>();

        /// <summary>
        /// Adds a new subscriber. Calling Trigger will invoke the subscriber.
        /// </summary>
        public void Add(Action subscriber)
        {
            // An equal delegate already present makes this a no-op.
            if (list.Contains(subscriber))
            {
                return;
            }
            list.Add(subscriber);
        }

        /// <summary>
        /// Removes a subscriber
        /// </summary>
        public void Remove(Action subscriber)
        {
            list.Remove(subscriber);
        }

        /// <summary>
        /// Returns true when there is the subscriber was seen before. In detail this
        /// means that if you are in an invocation, it will return true.
        /// </summary>
        public bool Has(Action subscriber)
        {
            return list.Contains(subscriber);
        }

        /// <summary>
        /// Determines if no subscribers have been added.
        /// </summary>
        public bool IsEmpty { get { return list.Count == 0; } }

        /// <summary>
        /// Triggers all subscribed subscribers.
        /// </summary>
        public void Trigger()
        {
            // Take a snapshot of the size before
            foreach (var subscriber in list.ToArray())
            {
                // Iterates a copy so subscribers may add or remove during triggering; added ones
                // wait for the next Trigger.
                if (subscriber == null) { continue; }
                if (!Has(subscriber)) { continue; }
                subscriber();
            }
        }
    }
}
