/*
 * Names a section in the route map and marks whether it is the root.
 */
namespace Peldevio.Sections
{
    public sealed class RouteEntry
    {
        public RouteEntry(string name, ISection section)
        {
            Name = name;
            Section = section;
            IsRoot = false;
        }

        public string Name { get; private set; }
        public ISection Section { get; private set; }
        public bool IsRoot { get; private set; }

        /// <summary>
        /// Returns itself so it can be chained after RouteMap.Add; nothing clears the flag.
        /// </summary>
        public RouteEntry AsRoot()
        {
            IsRoot = true;
            return this;
        }
    }
}
