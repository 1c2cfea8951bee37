using System;

namespace Peldevio.Events
{
    /// <summary>
    /// Dispatcher is an helper to dispatch events from an emitter to subscribers
    /// </summary>
    public class Dispatcher<TKey, TPayload>
    {
        /// <summary>
        /// Provides the emitter/subscriber map
        /// </summary>
        private Bindings<TKey, TPayload> bindings = new Bindings<TKey, TPayload>();

        /// <summary>
        /// Adds the subscriber to be invoked on dispatch for the specified topic
        /// </summary>
        public virtual void AddSubscriber(TKey topic, Action<TPayload> subscriber)
        {
            // Adding the same delegate twice for one topic keeps a single entry.
            bindings.Add(topic, subscriber);
        }

        /// <summary>
        /// Removes the subscriber from the invocation list of the specified topic
        /// </summary>
        public virtual void RemoveSubscriber(TKey topic, Action<TPayload> subscriber)
        {
            bindings.Remove(topic, subscriber);
        }

        /// <summary>
        /// Removes all subscribers
        /// </summary>
        public virtual void RemoveAllSubscribers()
        {
            bindings.Clear();
        }

        /// <summary>
        /// Dispatches an event to all subscribers for the specified topic
        /// </summary>
        public virtual void Dispatch(TKey topic, TPayload payload)
        {
            // Topics that never had a subscriber are skipped silently.
            var subscribers = bindings.SubscribersFor(topic);
            if (subscribers != null)
            {
                // Subscribers run synchronously in registration order; an exception stops the
                // remaining ones.
                subscribers.Trigger(payload);
            }
        }
    }

    /// <summary>
    /// Emitter is an helper to dispatch events from an emitter to subscribers
    /// </summary>
    public class Emitter<TKey>
    {
        /// <summary>
        /// Provides the emitter/subscriber map
        /// </summary>
        private Bindings<TKey> bindings = new Bindings<TKey>();

        /// <summary>
        /// Adds the subscriber to be invoked on dispatch for the specified topic
        /// </summary>
        public virtual void AddSubscriber(TKey topic, Action subscriber)
        {
            bindings.Add(topic, subscriber);
        }

        /// <summary>
        /// Removes the subscriber from the invocation list of the specified topic
        /// </summary>
        public virtual void RemoveSubscriber(TKey topic, Action subscriber)
        {
            bindings.Remove(topic, subscriber);
        }

        /// <summary>
        /// Dispatches an event to all subscribers for the specified topic
        /// </summary>
        public virtual void Dispatch(TKey topic)
        {
            // Unknown topics dispatch nothing.
            var subscribers = bindings.SubscribersFor(topic);
            if (subscribers != null)
            {
                // Runs subscribers synchronously in the order added.
                subscribers.Trigger();
            }
        }
    }
}
