/*
 * Extension methods that set or clear bits in a Unity object's hideFlags; HideFlagsSet adds or
 * removes them according to its bool and leaves other bits untouched.
 */
using UnityEngine;

namespace PrefabEvolution {

	internal static class PEHideFlagsUtility {
		internal static void HideFlagsSet(this UnityEngine.Object obj, HideFlags flags, bool value)
		{
			if (value)
			{
				obj.AddHideFlags(flags);
			}
			else
			{
				obj.RemoveHideFlags(flags);
			}
		}

		internal static void AddHideFlags(this UnityEngine.Object obj, HideFlags flags)
		{
			obj.hideFlags |= flags;
		}

		internal static void RemoveHideFlags(this UnityEngine.Object obj, HideFlags flags)
		{
			obj.hideFlags &= ~flags;
		}
	}
}
