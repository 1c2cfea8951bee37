/*
 * Wraps one pack image so tweens can drive its position, scale, rotation and alpha through plain
 * properties.
 */
using Peldevio.UI;
using Peldevio.UI.Extensions;
using UnityEngine;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.Main.Packs {
	public sealed class PackView : MonoBehaviour {
		public int Index { get; private set; }

		public Vector3 Position {
			get { return transform.position; }
			set { transform.position = value; }
		}

		public Vector3 LocalPosition {
			get { return transform.localPosition; }
			set { transform.localPosition = value; }
		}

		public Vector3 LocalScale {
			get { return transform.localScale; }
			set { transform.localScale = value; }
		}

		public Vector3 LocalRotation {
			get { return transform.localEulerAngles; }
			set { transform.localEulerAngles = value; }
		}

		public float Alpha {
			get { return image.color.a; }
			set { image.color = image.color.SetAlpha(value); }
		}

		private Image image;

		/// <summary>
		/// Must run before Alpha is used, since it caches the Image. Setting the sibling index from
		/// index makes higher-indexed packs draw above lower ones within the same parent.
		/// </summary>
		public void Init(int index) {
			Index = index;
			image = GetComponent<Image>();
			transform.SetSiblingIndex(index);
		}

		public void Remove() {
			ViewHelper.Destroy(gameObject);
		}
	}
}
