using Peldevio.Animation;
using UnityEngine;
using UnityEngine.UI;

namespace Peldevio.Animation
{
    /// <summary>
    /// This is a helper class to handle the material of a RawImage.
    /// </summary>
    [RequireComponent(typeof(RawImage))]
    public sealed class RawImageMaterial : MonoBehaviour
    {
        /// <summary>
        /// Wether or not this RawImage is using its own Material.
        /// </summary>
        public bool UseOwnMaterial = false;

        /// <summary>
        /// The own material instance.
        /// </summary>
        private Material ownMaterial;

        /// <summary>
        /// The material reference of the component when in play mode (is null in editor mode).
        /// </summary>
        /// <value>The material.</value>
        [HideInInspector]
        public Material Material { get; private set; }

        /// <summary>
        /// Check whether we be using own material or not
        /// </summary>
        private void Awake()
        {
            // Runs in Awake, so UseOwnMaterial must be set before the component wakes; changing it
            // later has no effect.
            var image = GetComponent<RawImage>();
            Material = UseOwnMaterial ? createOwnMaterial(image) : image.material;
        }

        /// <summary>
        /// Destroy the own material instance if it exists.
        /// </summary>
        private void OnDestroy()
        {
            // Only the instance created by this component is destroyed, never a material it merely
            // referenced.
            if (ownMaterial != null)
            {
                Object.Destroy(ownMaterial);
            }
        }

        /// <summary>
        /// Creates the own material.
        /// </summary>
        private Material createOwnMaterial(RawImage image)
        {
            // The copy is stored in ownMaterial so OnDestroy can release it; the shared material
            // is never destroyed here.
            ownMaterial = Object.Instantiate(image.material);
            image.material = ownMaterial;
            return ownMaterial;
        }
    }
}
