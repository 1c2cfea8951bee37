using System;

namespace Peldevio.Types
{
    /// <summary>
    /// An inclusive interval of ints. A range whose Maximum is below its Minimum is empty;
    /// Empty is 0..-1, so its Size is 0.
    /// </summary>
    public struct Range : IEquatable<Range>
    {
        public static readonly Range Empty = new Range(0, -1);

        public Range(int minimum, int maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public int Minimum { get; }

        public int Maximum { get; }

        public int Size => IsEmpty ? 0 : Maximum - Minimum + 1;

        public bool IsEmpty => Maximum < Minimum;

        /// <summary>
        /// Not empty and not starting below 0, so it can index a collection.
        /// </summary>
        public bool IsValid => !IsEmpty && Minimum >= 0;

        public bool ContainsValue(int value) => value >= Minimum && value <= Maximum;

        public void ForEach(Action<int> action)
        {
            for (int i = Minimum; i <= Maximum; i++)
            {
                action(i);
            }
        }

        public bool Equals(Range other) => Minimum == other.Minimum && Maximum == other.Maximum;
    }
}
