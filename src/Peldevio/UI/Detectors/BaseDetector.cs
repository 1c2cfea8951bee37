/*
 * Empty abstract MonoBehaviour base type that the pointer detector components derive from.
 */
namespace Peldevio.UI.Detectors
{
    public abstract class BaseDetector : UnityEngine.MonoBehaviour
    {
    }
}
