/*
 * Holds the prefab, item dimensions and wrapper references for a list in a scroll rect, with an
 * optional indicator for an empty collection.
 */
namespace Peldevio.UI.ListView
{
    using System;
    using Mediation;
    using Types;
    using UnityEngine;
    using UnityEngine.UI;


    [ExecuteInEditMode]
    public class RectTransformListMapping: ViewMapping
    {
		[Reference(ReferenceType.Required)]
		public GameObject SlotAndItemPrefab;

		[HideInInspector, Obsolete("Use SlotAndItemDimensions instead")]
		public float SlotAndItemSize;

		[Tooltip("Uses deprecated single value based SlotAndItemSize as fallback")]
		public Vector2 SlotAndItemDimensions;

		[Reference(ReferenceType.Required)]
		public UnityUIItemWrapper ItemWrapper;

		[Reference(ReferenceType.Optional)]
		public GameObject EmptyCollectionIndicator;


		private void Awake()
		{
			backwardsCompatibleItemSize();
		}


		/// <summary>
		/// When both dimensions are zero, the single size gives the width on a horizontal scroll
		/// rect, with the viewport height, and otherwise the height, with the viewport width.
		/// </summary>
		private void backwardsCompatibleItemSize()
		{
			if (SlotAndItemDimensions == Vector2.zero) {
				var scrollRect = ItemWrapper.GetComponent<ScrollRect>();
				if (scrollRect.horizontal) {
					SlotAndItemDimensions = new Vector2(SlotAndItemSize, scrollRect.viewport.rect.height);
				} else {
					SlotAndItemDimensions = new Vector2(scrollRect.viewport.rect.width, SlotAndItemSize);
				}
			}
		}

    }
}
