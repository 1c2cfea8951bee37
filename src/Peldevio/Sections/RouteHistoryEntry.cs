/*
 * Pairs a route name with any data object; both are fixed once constructed.
 */
namespace Peldevio.Sections
{
    public class RouteHistoryEntry
    {
        public RouteHistoryEntry(string Name, object Data)
        {
            this.Name = Name;
            this.Data = Data;
        }

        public string Name { get; private set; }
        public object Data { get; private set; }
    }
}
