/*
 * Instantiates the marker prefab for a scan mode, choosing the 3D prefab when Is3D is true and the
 * 2D one otherwise.
 */
using Scanner.Models;
using UnityEngine;

namespace Scanner.Services
{
	public static class MarkerFactory
	{
		private const string Prefab2D = "Scanner/2DMarker";
		private const string Prefab3D = "Scanner/3DMarker";

		public static GameObject Create (ScanMode mode)
		{
			if (mode.Is3D) {
				return Peldevio.UI.Instantiator.FromPrefab (Prefab3D);
			} else {
				return Peldevio.UI.Instantiator.FromPrefab (Prefab2D);
			}
		}
	}
}
