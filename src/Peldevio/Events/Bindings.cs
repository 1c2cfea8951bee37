using System;
using System.Collections.Generic;

namespace Peldevio.Events
{
    /// <summary>
    /// Bindings is a mapping from some key to a set of subscribers. This
    /// data structure is typically used for an emitter/receiver pattern.
    /// </summary>
    public sealed class Bindings<TKey, TPayload>
    {
        /// <summary>
        /// Each key gets its own bag, created lazily on first Add.
        /// </summary>
        private readonly Dictionary<TKey, Subscribers<TPayload>> clients = new Dictionary<TKey, Subscribers<TPayload>>();

        /// <summary>
        /// Adds a subscriber/binding.
        /// </summary>
        public void Add(TKey key, Action<TPayload> subscriber)
        {
            Subscribers<TPayload> subscibers;
            // Adding under an unknown key creates its bag; Remove never deletes bags, so emptied
            // keys remain.
            if (!clients.TryGetValue(key, out subscibers))
            {
                subscibers = new Subscribers<TPayload>();
                clients[key] = subscibers;
            }
            subscibers.Add(subscriber);
        }

        /// <summary>
        /// Removes a subscriber/binding.
        /// </summary>
        public void Remove(TKey key, Action<TPayload> subscriber)
        {
            Subscribers<TPayload> subscriberBag;
            // Removing from an unknown key is a silent no-op.
            if (clients.TryGetValue(key, out subscriberBag))
            {
                subscriberBag.Remove(subscriber);
            }
        }

        /// <summary>
        /// Get all the subscribers for a particular key, null in case the key is not known.
        /// </summary>
        public Subscribers<TPayload> SubscribersFor(TKey key)
        {
            // Returns the live bag, not a copy; callers see later Adds and Removes.
            Subscribers<TPayload> subscriberBag = null;
            clients.TryGetValue(key, out subscriberBag);
            return subscriberBag;
        }

        /// <summary>
        /// Clear all the subscribers
        /// </summary>
        public void Clear()
        {
            // Drops every key and its bag at once.
            clients.Clear();
        }
    }

    /// <summary>
    /// Bindings is a mapping from some key to a set of subscribers. This
    /// data structure is typically used for an emitter/receiver pattern.
    /// </summary>
    public sealed class Bindings<TKey>
    {
        /// <summary>
        /// Same structure as the payload variant, for parameterless subscribers.
        /// </summary>
        private readonly Dictionary<TKey, Subscribers> clients = new Dictionary<TKey, Subscribers>();

        /// <summary>
        /// Adds a subscriber/binding.
        /// </summary>
        public void Add(TKey key, Action subscriber)
        {
            Subscribers subscibers;
            // Unknown keys get a new empty bag before the subscriber is added.
            if (!clients.TryGetValue(key, out subscibers))
            {
                subscibers = new Subscribers();
                clients[key] = subscibers;
            }
            subscibers.Add(subscriber);
        }

        /// <summary>
        /// Removes a subscriber/binding.
        /// </summary>
        public void Remove(TKey key, Action subscriber)
        {
            Subscribers subscriberBag;
            // Unknown keys are ignored.
            if (clients.TryGetValue(key, out subscriberBag))
            {
                subscriberBag.Remove(subscriber);
            }
        }

        /// <summary>
        /// Get all the subscribers for a particular key, null in case the key is not known.
        /// </summary>
        public Subscribers SubscribersFor(TKey key)
        {
            // Null when the key was never added to.
            Subscribers subscriberBag = null;
            clients.TryGetValue(key, out subscriberBag);
            return subscriberBag;
        }

        /// <summary>
        /// Clear all the subscribers
        /// </summary>
        public void Clear()
        {
            clients.Clear();
        }
    }
}
