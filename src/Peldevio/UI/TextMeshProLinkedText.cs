/*
 * Colours the links of a TMP_Text by pointer state and dispatches the id of a clicked link through
 * ClickSignal. Pointer handlers only record hover and press flags and the event camera; LateUpdate
 * finds the link under the mouse each frame, writes the hover or press colour into the cached
 * vertex colours of that link's characters and pushes them to the mesh. While enabled it listens
 * for changes to its own text and sets every link back to the default colour.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Peldevio.UI
{
    [RequireComponent(typeof(TMP_Text))]
    public sealed class TextMeshProLinkedText : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
    {
        public readonly Signals.Signal<string> ClickSignal = new Signals.Signal<string>();

        public Color DefaultColor = Color.blue;
        public Color HoverColor = Color.black;
        public Color PressColor = Color.red;

        private bool isHovering;
        private bool isDown;
        /// <summary>
        /// True while coloredLink carries a hover or press colour that must be restored.
        /// </summary>
        private bool isColored;

        /// <summary>
        /// Camera from the latest enter or click event, reused when hit-testing the mouse against
        /// links.
        /// </summary>
        private Camera eventCamera;

        private TMP_LinkInfo coloredLink;
        private TMP_Text text;

        private void Awake()
        {
            text = GetComponent<TMP_Text>();
        }

        private void OnEnable()
        {
            TMPro_EventManager.TEXT_CHANGED_EVENT.Add(onTextChange);
        }

        private void OnDisable()
        {
            TMPro_EventManager.TEXT_CHANGED_EVENT.Remove(onTextChange);
        }

        /// <summary>
        /// Public and also run on text change; Unity also calls a MonoBehaviour method named Reset
        /// when the component is reset in the editor.
        /// </summary>
        public void Reset()
        {
            setDefaultColor();
            isHovering = isDown = isColored = false;
        }

        /// <summary>
        /// Hit-tests the current mouse position rather than the event position; a click outside any
        /// link dispatches nothing.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            eventCamera = eventData.pressEventCamera;

            var linkIndex = findLinkIndexFromEvent();

            if (linkIndex == -1) return;

            var linkInfo = text.textInfo.linkInfo[linkIndex];
            ClickSignal.Dispatch(linkInfo.GetLinkID());
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            eventCamera = eventData.enterEventCamera;
            isHovering = true;
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            isHovering = false;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            isDown = true;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            isDown = false;
        }

        private void onTextChange(Object obj)
        {
            // The event is raised for every TMP object, so changes to other texts are ignored.
            if (obj != text) return;

            Reset();
        }

        private void LateUpdate()
        {
            // While pressed a link keeps its colour after the pointer leaves, and the press colour
            // wins over hover.
            if (isHovering || isDown)
            {
                var linkIndex = findLinkIndexFromEvent();

                if (linkIndex == -1)
                {
                    if (isColored) resetColor();
                    return;
                }

                // A link the pointer moved away from goes back to the default colour first.
                if (isColored) setLinkColor(coloredLink, DefaultColor);
                coloredLink = text.textInfo.linkInfo[linkIndex];
                setLinkColor(coloredLink, isDown ? PressColor : HoverColor);
                isColored = true;
                updateVertexColors();
            }
            else if (isColored)
            {
                resetColor();
            }
        }

        private int findLinkIndexFromEvent()
        {
            return TMP_TextUtilities.FindIntersectingLink(text, Input.mousePosition, eventCamera);
        }

        private void resetColor()
        {
            setLinkColor(coloredLink, DefaultColor);
            updateVertexColors();
            isColored = false;
        }

        private void setDefaultColor()
        {
            var linkInfos = text.textInfo.linkInfo;
            // Only the first linkCount entries belong to the current text; the array may be longer.
            for (int i = 0, count = text.textInfo.linkCount; i < count; ++i)
            {
                var link = linkInfos[i];
                setLinkColor(link, DefaultColor);
            }

            updateVertexColors();
        }

        /// <summary>
        /// Writes only the cached colour arrays; callers push them with updateVertexColors. Each
        /// visible character is a quad of four vertices starting at vertexIndex in the mesh of its
        /// material; invisible characters are skipped.
        /// </summary>
        private void setLinkColor(TMP_LinkInfo linkInfo, Color32 color)
        {
            var textInfo = text.textInfo;

            for (int i = 0, count = linkInfo.linkTextLength; i < count; ++i)
            {
                var character = textInfo.characterInfo[linkInfo.linkTextfirstCharacterIndex + i];

                if (!character.isVisible) continue;

                var materialReferenceIndex = character.materialReferenceIndex;
                var vertexIndex = character.vertexIndex;

                var cachedMeshInfo = textInfo.meshInfo[materialReferenceIndex];

                var vertexColors = cachedMeshInfo.colors32;

                vertexColors[vertexIndex] = color;
                vertexColors[vertexIndex + 1] = color;
                vertexColors[vertexIndex + 2] = color;
                vertexColors[vertexIndex + 3] = color;
            }
        }

        private void updateVertexColors()
        {
            text.UpdateVertexData(TMP_VertexDataUpdateFlags.Colors32);
        }
    }
}
