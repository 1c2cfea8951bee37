using Peldevio.I18n;
using Peldevio.Mediation;
using Peldevio.Queues;
using Peldevio.UI;

namespace Peldevio.Sections
{
    /// <summary>
    /// Root view of a section. Its fades wrap the in and out transitions, which finish at once
    /// unless a subclass gives its own.
    /// </summary>
    public abstract class SectionView : View, ISectionView
    {
        [Inject]
        public IBabel Babel { get; set; }

        public FadeSignal FadeInSignal { get; } = new FadeSignal();
        public FadeSignal FadeOutSignal { get; } = new FadeSignal();

        public abstract void Init();

        public IQueueable FadeIn()
        {
            return Q.Script(Q.Delegation(FadeInSignal.DispatchStart), Q.Lazy(GetInTransition), Q.Delegation(FadeInSignal.DispatchFinish));
        }

        public IQueueable FadeOut()
        {
            return Q.Script(Q.Delegation(FadeOutSignal.DispatchStart), Q.Lazy(GetOutTransition), Q.Delegation(FadeOutSignal.DispatchFinish));
        }

        public void Destroy()
        {
            ViewHelper.Destroy(gameObject);
        }

        protected virtual IQueueable GetInTransition()
        {
            return Q.Base(true);
        }

        protected virtual IQueueable GetOutTransition()
        {
            return Q.Base(true);
        }
    }
}
