/*
 * Recycles IPoolable objects. Acquire reuses the most recently released object or calls the
 * generator, Release moves an acquired object back, and ShrinkToMinimum hands surplus released
 * objects to the cleaner.
 */
using Peldevio.Collections;
using System;

namespace Peldevio.Pooling
{
    public class Pool<T> where T : IPoolable
    {
        private readonly Func<T> generate;
        private readonly Action<T> clean;

        protected readonly List<T> AcquiredObjects = new List<T>();
        protected readonly List<T> ReleasedObjects = new List<T>();

        public Pool(Func<T> generator, Action<T> cleaner, int startCapacity = 1)
        {
            generate = generator;
            clean = cleaner;
            // startCapacity is only stored as the floor for shrinking; nothing is generated up
            // front.
            MinPoolSize = startCapacity;
        }

        public int MinPoolSize { get; private set; }

        public int CurrentPoolSize
        {
            get
            {
                return AcquiredObjects.Count + ReleasedObjects.Count;
            }
        }

        public T Acquire()
        {
            T obj;

            if (ReleasedObjects.IsEmpty)
            {
                obj = generate();
            }
            else
            {
                obj = ReleasedObjects.First;
                ReleasedObjects.RemoveAt(0);
            }

            AcquiredObjects.Add(obj);
            obj.Acquire();
            return obj;
        }

        public void Release(T obj)
        {
            // Objects this pool did not hand out, or has already released, are ignored.
            if (!IsAcquired(obj)) { return; }
            obj.Release();

            AcquiredObjects.Remove(obj);
            // Inserting at the front makes reuse last-in first-out.
            ReleasedObjects.Insert(0, obj);
        }

        public void ShrinkToMinimum()
        {
            int amount = shrinkabilty();
            releaseReleasedObjects(amount);
        }

        public bool IsAcquired(T obj)
        {
            return AcquiredObjects.Contains(obj);
        }

        private int shrinkabilty()
        {
            int limit = CurrentPoolSize - MinPoolSize;
            // Capped at the released count: with 2 acquired, 5 released and minimum 3, the limit
            // of 4 is used; with 4 acquired and 1 released, only 1 is. A size below the minimum
            // gives a negative amount and removes nothing.
            return limit <= ReleasedObjects.Count ? limit : ReleasedObjects.Count;
        }

        private void releaseReleasedObjects(int amount)
        {
            for (int i = 0; i < amount; i++)
            {
                clean(ReleasedObjects.First);
                ReleasedObjects.Remove(ReleasedObjects.First);
            }
        }
    }
}
