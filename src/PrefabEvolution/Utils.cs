/*
 * Static helpers: a generic Create<T> factory and an IsBuildingPlayer build-state property.
 */
using UnityEngine;

namespace PrefabEvolution {
	public static class Utils {
		public static T Create<T>() where T: class, new()
		{
			return null;
		}
	
	
		#region Build
		public static bool IsBuildingPlayer {
			get {
				return false;
			}
		}
		#endregion // #region Build
	}
}
