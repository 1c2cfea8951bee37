/*
 * Drives a section's lifecycle hooks in the order ViewBasedSection calls them: OnPrepare,
 * OnActivate, later OnDeactivate and, unless the mediator is permanent, OnCleanup. Each phase runs
 * the section's own hook first and then relays to every registered sub-mediator. Two flags carry
 * state between calls: initialized makes Init run once per mediator instance, and listening keeps
 * the listener sets from being attached again while a permanent section returns. Subclasses
 * register signals in EarlyListeners and Listeners and override the empty hooks.
 */
using Peldevio.Async;
using Peldevio.Collections;
using Peldevio.Mediation;
using Peldevio.Memory;
using Peldevio.Signals;
using Utils.Tracking.Signals;

namespace Peldevio.Sections
{
    /// <summary>
    /// Mediates a section through its phases: Init with the data on the first prepare, early
    /// listeners and Prepare, then listeners and Activate, Deactivate, and Cleanup when the section
    /// goes away. A permanent section keeps its listeners across switches.
    /// </summary>
    public abstract class SectionMediator : Mediator
    {
        [Inject]
        public ISwitcher Switcher { get; set; }

        [Inject]
        public ITiming Timing { get; set; }

        [Inject]
        public IMemoryManager MemoryManager { get; set; }

        [Inject]
        public ITracker Tracker { get; set; }

        public abstract ISectionView SectionView { get; }

        public bool Permanent { get; set; }

        protected Listeners Listeners = new Listeners();
        protected Listeners EarlyListeners = new Listeners();

        private readonly List<SubSectionMediator> subMediators = new List<SubSectionMediator>();
        private bool initialized;
        private bool listening;

        /// <summary>
        /// The view's Init runs at registration, before any OnPrepare.
        /// </summary>
        public override void OnRegister()
        {
            base.OnRegister();
            SectionView.Init();
        }

        public void RegisterSubMediator(SubSectionMediator subMediator)
        {
            subMediators.Add(subMediator);
        }

        public void OnPrepare(object data)
        {
            if (!initialized)
            {
                initialized = true;
                Init(data);
            }
            // Early listeners are attached before Prepare runs, so they hear what Prepare
            // triggers. While listening is still true, as for a permanent section coming back,
            // they are already attached and are skipped.
            if (!listening)
            {
                EarlyListeners.AddAll();
            }
            Prepare();
            subMediators.ForEach(sub => sub.OnPrepare());
        }

        public void OnActivate()
        {
            if (!listening)
            {
                listening = true;
                Listeners.AddAll();
            }
            Activate();
            subMediators.ForEach(sub => sub.OnActivate());
        }

        public void OnDeactivate()
        {
            // A permanent mediator leaves listening true and both sets attached, so its next
            // OnPrepare and OnActivate do not add them a second time.
            if (!Permanent)
            {
                listening = false;
                EarlyListeners.RemoveAll();
                Listeners.RemoveAll();
            }
            Deactivate();
            subMediators.ForEach(sub => sub.OnDeactivate());
        }

        public void OnCleanup()
        {
            Cleanup();
            subMediators.ForEach(sub => sub.OnCleanup());
        }

        /// <summary>
        /// On removal both sets are detached whatever Permanent says.
        /// </summary>
        public override void OnRemove()
        {
            EarlyListeners.RemoveAll();
            Listeners.RemoveAll();
        }

        protected virtual void Init(object data)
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
    }
}
