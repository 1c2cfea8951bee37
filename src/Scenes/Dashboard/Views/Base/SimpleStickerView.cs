using Models;
using Peldevio.Mediation;
using Peldevio.Pooling;
using Peldevio.UI;
using Scenes.Dashboard.Views.Layouters;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.Base
{
	public class SimpleStickerMapping : ViewMapping
	{
		/// <summary>
		/// Layouters turn this inner rect, so the sticker's own transform only moves and scales.
		/// </summary>
		public RectTransform RotationRect;
		public Transform DragTweenTransform;
		public CanvasGroup Group;
		public CanvasGroup OverlaysGroup;
		public TMP_Text Label;
		public GameObject NewMarker;
		public Button ShareButton;
		public GameObject AnimatorObject;
	}

	/// <summary>
	/// A sticker card that layouters place and pools reuse. Its overlays mark a new sticker and
	/// offer sharing; its label shows while it is pressed.
	/// </summary>
	public class SimpleStickerView : View, ILayoutable, IStickerView, IPoolable, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
	{
		private SimpleStickerMapping ui;
		private IStickerInfo info;

		public RectTransform Me { get; private set; }
		public RectTransform RotationRect { get { return ui.RotationRect; } }
		public Transform Transform { get { return transform; } }
		public GameObject AnimatorObject { get { return ui.AnimatorObject; } }
		public Sticker Sticker { get { return info.Sticker; } }

		public float LayoutTime { get; set; }
		public Vector3 LayoutRotation { get; set; }
		public ILayouter LastLayouter { get; private set; }

		/// <summary>
		/// A sticker printed sideways is turned a quarter.
		/// </summary>
		public Vector3 InducedRotation
		{
			get { return info != null && info.Sticker.info.rotated ? new Vector3(0, 0, 90) : Vector3.zero; }
		}

		/// <summary>
		/// Call once, right after the view is added.
		/// </summary>
		public void InitFromFactory()
		{
			ui = GetComponent<SimpleStickerMapping>();
			Me = (RectTransform)transform;
			ui.ShareButton.DetectClick(() => info.ShareSignal.Dispatch(info.Sticker));
			ShowLabel(false);
		}

		public void Fill(IStickerInfo info)
		{
			this.info = info;
			Me.position = info.Position;
			ui.Label.text = info.Sticker.label;
			ui.NewMarker.SetActive(info.IsNew);
			ui.ShareButton.gameObject.SetActive(info.ShareSignal != null);
		}

		public void SetInteractability(bool interactable)
		{
			ui.Group.blocksRaycasts = interactable;
		}

		public void ShowOverlay()
		{
			ui.OverlaysGroup.alpha = 1;
			ui.OverlaysGroup.blocksRaycasts = true;
		}

		public void HideOverlay()
		{
			ui.OverlaysGroup.alpha = 0;
			ui.OverlaysGroup.blocksRaycasts = false;
		}

		public void ShowLabel(bool show)
		{
			ui.Label.gameObject.SetActive(show);
		}

		public void OnBeginLayout(ILayouter layouter)
		{
			LastLayouter = layouter;
		}

		public void OnEndLayout()
		{
		}

		public virtual void OnPointerDown(PointerEventData eventData)
		{
			ShowLabel(true);
		}

		public virtual void OnPointerUp(PointerEventData eventData)
		{
			ShowLabel(false);
		}

		public virtual void OnPointerExit(PointerEventData eventData)
		{
			ShowLabel(false);
		}

		public void Acquire()
		{
			gameObject.SetActive(true);
		}

		public void Release()
		{
			gameObject.SetActive(false);
		}
	}
}
