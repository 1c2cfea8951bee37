/*
 * Makes random picks with one shared System.Random: elements from arrays and lists, chances,
 * integers and booleans. RandomFloat alone uses UnityEngine.Random.
 */
using Peldevio.Collections;
using System;
using UnityEngine;

namespace Peldevio
{
    public static class RandomHelper
    {
        private static System.Random random = new System.Random();

        public static T[] Some<T>(T[] from, int amount, bool allowDuplicates = false)
        {
            // Without duplicates, asking for at least the whole array returns the input array
            // itself, in its own order.
            if (!allowDuplicates && amount >= from.Length) { return from; }

            T[] things = new T[amount];
            int[] picked = new int[amount];
            int p = 0;

            // Without duplicates, each index is redrawn until it is unused: picking 2 from 4 may
            // draw 3, 3, 1 and keep positions 3 and 1.
            while (p < amount)
            {
                int index = random.Next(from.Length);

                // Uniqueness is by position in the input, so an input holding equal values may
                // give equal elements, each taken from another position.
                if (allowDuplicates || Array.IndexOf(picked, index, 0, p) == -1)
                {
                    picked[p] = index;
                    things[p] = from[index];
                    p++;
                }
            }

            return things;
        }

        public static T RandomFrom<T>(T[] from)
        {
            if (from.Length > 0)
            {
                return from[random.Next(from.Length)];
            }
            else
            {
                // An empty input gives default(T), so null for reference types and 0 for numbers.
                return default(T);
            }
        }

        public static T RandomFrom<T>(List<T> from)
        {
            if (from.Count > 0)
            {
                return from[random.Next(from.Count)];
            }
            else
            {
                return default(T);
            }
        }

        public static bool Shall(double prop)
        {
            // A prop of 1 or more is always true, since NextDouble stays below 1.
            return random.NextDouble() <= prop;
        }

        public static int RandomInt(int lower, int upper)
        {
            // upper is exclusive, as with System.Random.Next: RandomInt(1, 4) gives 1, 2 or 3.
            return random.Next(lower, upper);
        }

        public static int RandomInt(int upper)
        {
            return RandomInt(0, upper);
        }

        public static long RandomLong(long lower, long upper)
        {
            return RandomInt((int)lower, (int)upper);
        }

        public static long RandomLong(long upper)
        {
            return RandomInt(0, (int)upper);
        }

        public static float RandomFloat(float lower, float upper)
        {
            // Unity's float Range includes both bounds.
            return UnityEngine.Random.Range(lower, upper);
        }

        public static bool RandomBool()
        {
            return random.Next(0, 2) == 1;
        }
    }
}
