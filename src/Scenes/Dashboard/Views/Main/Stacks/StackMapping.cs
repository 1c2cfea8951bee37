/*
 * Holds the editor references for a sticker stack, all marked required: sticker prefab, stack
 * layouter mapping, no-stickers marker and the sticker count label.
 */
using Peldevio.Mediation;
using Peldevio.UI;

using Scenes.Dashboard.Views.Layouters;

using TMPro;

using UnityEngine;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.Main.Stacks
{
	
	public sealed class StackMapping : ViewMapping
	{
		[Reference(ReferenceType.Required)]
		public GameObject StickerPrefab;
		
		[Reference(ReferenceType.Required)]
		public StackLayouterMapping StackLayouter;
		
		[Reference(ReferenceType.Required)]
		public GameObject NoStickersMarker;

		[Reference(ReferenceType.Required)]
		public TMP_Text StickerAmount;
		
	}
}
