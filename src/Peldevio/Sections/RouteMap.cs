/*
 * Maps route names to section entries and finds the one marked as root.
 */
using Peldevio.Collections;
using System;

namespace Peldevio.Sections
{
    public sealed class RouteMap
    {
        private RouteEntry _Root;
        private readonly Dictionary<string, RouteEntry> routes = new Dictionary<string, RouteEntry>();

        public RouteEntry Add(string key, ISection section)
        {
            RouteEntry entry = new RouteEntry(key, section);
            // Entries start as non-root; call AsRoot on the returned entry to mark one.
            routes.Add(key, entry);
            return entry;
        }

        public bool Has(string key)
        {
            return routes.Has(key);
        }

        public RouteEntry Get(string key)
        {
            return routes[key];
        }

        public RouteEntry Root {
            get
            {
                // The first successful search is cached, so a root marked later is not seen. A
                // failed search is not cached and runs again on the next call.
                if (_Root == null)
                {
                    _Root = findRoot();
                }

                if (_Root == null)
                {
                    throw new InvalidOperationException("The route map has no root");
                }

                return _Root;
            }
        }

        private RouteEntry findRoot()
        {
            RouteEntry root = null;

            // When several entries are marked root, the last one visited wins.
            routes.ForEach((key, entry) =>
            {
                if (entry.IsRoot)
                {
                    root = entry;
                }
            });

            return root;
        }
    }
}
