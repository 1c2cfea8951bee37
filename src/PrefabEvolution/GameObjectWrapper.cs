/*
 * Wraps a GameObject so that its own active flag can be read and set through one property.
 */
using UnityEngine;

namespace PrefabEvolution {
	public class GameObjectWrapper {
		public UnityEngine.GameObject target;

		public GameObjectWrapper(UnityEngine.GameObject target)
		{
			this.target = target;
		}
		
		public bool m_IsActive {
			get => target.activeSelf;
			set => target.SetActive(value);
		}
	}
}
