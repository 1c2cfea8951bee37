/*
 * Gives the decor view its two required GameObject references: the decor prefab and a holder
 * object.
 */
using Peldevio.Mediation;
using Peldevio.UI;
using UnityEngine;

namespace Peldevio.Particles
{
    public sealed class DecorMapping : ViewMapping
    {
        [Reference(ReferenceType.Required)] public GameObject DecorPrefab = null;
        [Reference(ReferenceType.Required)] public GameObject DecorHolder = null;
    }
}
