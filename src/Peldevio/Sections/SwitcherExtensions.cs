/*
 * Maps a key to a prefab name and view type by wrapping both in a ViewBasedSection for the
 * switcher.
 */
using System;

namespace Peldevio.Sections
{
    public static class SwitcherExtensions
    {
        public static RouteEntry Map(
            this ISwitcher switcher,
            string key,
            string prefabName,
            Type viewClass
        )
        {
            var section = new ViewBasedSection(prefabName, viewClass);
            return switcher.Map(key, section);
        }
    }
}
