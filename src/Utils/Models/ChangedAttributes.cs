using System;

namespace Utils.Models
{
    /// <summary>
    /// The names of the attributes a change touched.
    /// </summary>
    public sealed class ChangedAttributes
    {
        private readonly string[] names;

        public ChangedAttributes(params string[] names)
        {
            this.names = names;
        }

        public bool Has(string name)
        {
            return Array.IndexOf(names, name) >= 0;
        }
    }
}
