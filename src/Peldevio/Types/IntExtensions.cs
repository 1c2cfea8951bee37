using System;

namespace Peldevio.Types
{
    public static class IntExtensions
    {
        /// <summary>
        /// Runs the action with 0, 1, … up to one less than the number.
        /// </summary>
        public static void Times(this int count, Action<int> action)
        {
            for (int i = 0; i < count; i++)
            {
                action(i);
            }
        }
    }
}
