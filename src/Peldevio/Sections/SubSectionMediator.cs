/*
 * Connects a sub-section mediator to its enclosing section mediator and drives its lifecycle. On
 * registration it finds a SectionMediator among the game object's ancestors, registers with it,
 * and then initializes the view and the subclass. Listeners are split into two sets: early
 * listeners are added in OnPrepare and the rest in OnActivate. Both sets are removed on
 * deactivation or removal. Subclasses override the empty protected hooks rather than the public
 * entry points.
 */
using System;
using Peldevio.Mediation;
using Peldevio.UI;
using Peldevio.Signals;

namespace Peldevio.Sections
{
    public abstract class SubSectionMediator : Mediator
    {
        public abstract ISubSectionView SubSectionView
        {
            get;
        }

        protected Listeners Listeners = new Listeners();
        protected Listeners EarlyListeners = new Listeners();

        protected SubSectionMediator()
        {
        }

        public override void OnRegister()
        {
            base.OnRegister();
            // With no SectionMediator ancestor, registration throws before the view or subclass
            // Init runs.
            var sectionMediator = ViewHelper.GetComponentInParents<SectionMediator>(gameObject);
            if (sectionMediator == null)
            {
                throw new InvalidOperationException
                (
                    "Can't initialize a SubSectionMediator which has no SectionMediator as an ancestor."
                );
            }
            sectionMediator.RegisterSubMediator(this);
            SubSectionView.Init();
            Init();
        }

        public void OnPrepare()
        {
            EarlyListeners.AddAll();
            Prepare();
        }

        public void OnActivate()
        {
            Listeners.AddAll();
            Activate();
        }

        /// <summary>
        /// Both listener sets are removed before the Deactivate hook runs.
        /// </summary>
        public void OnDeactivate()
        {
            EarlyListeners.RemoveAll();
            Listeners.RemoveAll();
            Deactivate();
        }

        public void OnCleanup()
        {
            Cleanup();
        }

        public override void OnRemove()
        {
            removeAllEarlyListeners();
            removeAllListeners();
        }

        protected virtual void Init()
        {
        }

        protected virtual void Prepare()
        {
        }

        protected virtual void Activate()
        {
        }

        protected virtual void Deactivate()
        {
        }

        protected virtual void Cleanup()
        {
        }

        private void removeAllListeners()
        {
            Listeners.RemoveAll();
        }

        private void removeAllEarlyListeners()
        {
            EarlyListeners.RemoveAll();
        }
    }
}
