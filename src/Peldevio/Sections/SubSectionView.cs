/*
 * Abstract view base; subclasses must implement Init from ISubSectionView.
 */
using Peldevio.Mediation;
using UnityEngine;

namespace Peldevio.Sections
{
    public abstract class SubSectionView : View, ISubSectionView
    {
        protected SubSectionView()
        {
        }

        public abstract void Init();
    }
}
