/*
 * Field attribute carrying a ReferenceType, Required unless another is given, as a Unity
 * PropertyAttribute.
 */
using UnityEngine;

namespace Peldevio.UI
{
    public sealed class ReferenceAttribute : PropertyAttribute
    {
        public readonly ReferenceType Type;

        public ReferenceAttribute(ReferenceType type = ReferenceType.Required)
        {
            Type = type;
        }
    }
}
