/*
 * Swaps a UI element between an enter state and an exit state as the pointer moves over it. Start,
 * OnDisable and pointer exit apply the exit state, and pointer enter applies the enter state, each
 * through one switch on ActionType.
 */
using Peldevio.Animation;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Peldevio.PointerActions
{
    public sealed class OnPointerEnterActions : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        public enum ActionTypes { ObjectActivation, RawImageColor, RawImageMaterialFloatProperty }

        /// <summary>
        /// Only the fields for the chosen ActionType are read; the others may stay unset.
        /// </summary>
        public ActionTypes ActionType = ActionTypes.ObjectActivation;
        public GameObject ActivationObject;
        public RawImage RawImage;
        public Color OnEnterColor;
        public Color OnExitColor;
        public RawImageMaterial RawImageMaterial;
        public string PropertyName;
        public float OnEnterAmount;
        public float OnExitAmount;

        private void Start()
        {
            switchActionType(false);
        }
        private void OnDisable()
        {
            // Resetting on disable means the element comes back in its exit state.
            switchActionType(false);
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            switchActionType(true);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            switchActionType(false);
        }

        private void switchActionType(bool onEnter)
        {
            switch (ActionType)
            {
                case (ActionTypes.ObjectActivation):
                    ActivationObject.SetActive(onEnter);
                    break;
                case (ActionTypes.RawImageColor):
                    RawImage.color = onEnter ? OnEnterColor : OnExitColor;
                    break;
                case (ActionTypes.RawImageMaterialFloatProperty):
                    // Writes straight to the material held by RawImageMaterial, under the shader
                    // property named by PropertyName.
                    RawImageMaterial.Material.SetFloat(PropertyName, onEnter ? OnEnterAmount : OnExitAmount);
                    break;
            }
        }
    }
}
