namespace Peldevio.UI
{
	using Async;
	using System;
	using System.Collections;
	using UnityEngine;

	
	public class Instantiator
	{

		/// <summary>
		/// Instantiates a prefab from Resources folder.
		/// </summary>
		/// <param name="prefabName">The name of the prefab. Forward slashes are interpreted as folder seperator.</param>
		public static GameObject FromPrefab(string prefabName)
		{
			// Resources.Load gives null for an unknown path, and instantiating null throws.
			return FromPrefab(AsPrefab(prefabName));
		}


		/// <summary>
		/// Instantiates the prefab.
		/// Like <see cref="UnityEngine.Object.Instantiate{GameObject}"/>.
		/// </summary>
		public static GameObject FromPrefab(GameObject prefab)
		{
			return GameObject.Instantiate(prefab);
		}


		/// <summary>
		/// Gets the prefab from Resources folder without instantiaing it.
		/// Like <see cref="Resources.Load{GameObject}"/> but specially typed to GameObjects.
		/// </summary>
		/// <param name="prefabName">The name of the asset, forward slashes are interpreted as folder separators.</param>
		public static GameObject AsPrefab(string prefabName)
		{
			// The path is relative to a Resources folder and has no file extension.
			return Resources.Load<GameObject>(prefabName);
		}


		/// <summary>
		/// Asynchronously load the prefab and transmit it to callback.
		/// </summary>
		public static void AsPrefabAsync(string prefabName, Action<GameObject> callback)
		{
			// Runs on a shared coroutine starter, so the callback fires on a later frame, never
			// within this call.
			CoroutineStarter.Instance.Add(lazyLoad(prefabName, callback));
		}


		private static IEnumerator lazyLoad(string prefabName, Action<GameObject> callback)
		{
			var request = Resources.LoadAsync<GameObject>(prefabName);
			yield return request;
			// The callback receives null when nothing is found at that path or the asset is not a
			// GameObject.
			callback((request.asset as GameObject));
		}

	}
}
