/*
 * Defines a closed set of three stack kinds, each shared as one static instance whose Name
 * round-trips through ToString and ResolveFor.
 */
using System;

namespace Models
{
    public sealed class StackType
    {
        /// <summary>
        /// The private constructor limits instances to the three static fields, so reference
        /// comparison is enough.
        /// </summary>
        private StackType(string Name)
        {
            this.Name = Name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Matching is exact and case-sensitive: "Temp", null or any other string throws
        /// ArgumentException.
        /// </summary>
        public static Models.StackType ResolveFor(string name)
        {

            switch (name)
            {
                case "temp":
                    return StackType.Temp;
                case "swap":
                    return StackType.Swap;
                case "album":
                    return StackType.Album;
                default:
                    throw new ArgumentException("StackType is unknown:" + name);
            }
        }

        public static readonly Models.StackType Temp = new Models.StackType("temp");
        public static readonly Models.StackType Swap = new Models.StackType("swap");
        public static readonly Models.StackType Album = new Models.StackType("album");
    }
}
