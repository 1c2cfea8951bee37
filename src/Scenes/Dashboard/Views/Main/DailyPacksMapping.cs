/*
 * Holds the scene references for the daily packs view, each marked required: canvas groups for the
 * countdown and get-packs holders, the get-packs button, a countdown mapping, a bubble tip object
 * and two target transforms.
 */
using Peldevio.Countdown;
using Peldevio.LocalizeXL;
using Peldevio.Mediation;
using Peldevio.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.Main {
    public sealed class DailyPacksMapping : ViewMapping
    {
        [Reference(ReferenceType.Required)] public CanvasGroup CountdownHolder;
        [Reference(ReferenceType.Required)] public CanvasGroup GetPacksHolder;

        [Header("__ Get Packs __")]
        [Reference(ReferenceType.Required)] public Button GetPacksButton;

        [Header("__ Countdown __")]
        [Reference(ReferenceType.Required)] public CountdownMapping Countdown;

        [Reference(ReferenceType.Required)] public GameObject BubbleTip;
        /// <summary>
        /// The with-packs and without-packs targets are separate transforms, and this mapping has
        /// no code that picks between them.
        /// </summary>
        [Reference(ReferenceType.Required)] public Transform TargetWithPacks;
        [Reference(ReferenceType.Required)] public Transform TargetWithoutPacks;
    }
}
