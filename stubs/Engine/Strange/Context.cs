// Stand-in for StrangeIoC's context (strange.extensions.context.*): one root context holding the three binders.
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.context.api
{
    public enum ContextEvent
    {
        START
    }

    public interface IContext
    {
    }
}

namespace strange.extensions.context.impl
{
    /// <summary>
    /// Binds IInjectionBinder to its own binder; Start makes it the current context (the one waking views use),
    /// then calls mapBindings and Launch, which runs the commands bound to ContextEvent.START.
    /// </summary>
    public class Context : IContext
    {
        /// <summary>The running root context; cleared by Frames.Reset.</summary>
        public static Context Current { get; private set; }

        internal readonly InjectionBinder injector = new InjectionBinder();
        internal readonly MediationBinder mediator;
        readonly CommandBinder commands;

        static Context()
        {
            Frames.Resetting += () => Current = null;
        }

        public Context(MonoBehaviour view, bool autoStartup = true)
        {
            contextView = view;
            mediator = new MediationBinder(injector);
            commands = new CommandBinder(injector);
            injector.Bind<IInjectionBinder>().ToValue(injector);
            if (autoStartup) Start();
        }

        public MonoBehaviour contextView { get; private set; }
        public IInjectionBinder injectionBinder { get { return injector; } }
        public IMediationBinder mediationBinder { get { return mediator; } }
        public ICommandBinder commandBinder { get { return commands; } }

        public virtual void Start()
        {
            Current = this;
            mapBindings();
            Launch();
        }

        protected virtual void mapBindings() { }

        public virtual void Launch()
        {
            commands.ReactTo(ContextEvent.START);
        }
    }

    public class MVCSContext : Context
    {
        public MVCSContext(MonoBehaviour view, bool autoStartup = true) : base(view, autoStartup) { }
    }

    /// <summary>The scene's root component; the app's subclass creates its context when it wakes.</summary>
    public class ContextView : MonoBehaviour
    {
        public IContext context { get; set; }
    }
}
