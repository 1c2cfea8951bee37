// Stand-in for StrangeIoC's mediation extension (strange.extensions.mediation.*): a waking View gets injected and its bound Mediators attached.
using System;
using System.Collections.Generic;
using strange.extensions.context.impl;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using UnityEngine;

namespace strange.extensions.mediation.api
{
    public interface IMediationBinder
    {
        IMediationBinding Bind<T>();
    }

    public interface IMediationBinding
    {
        IMediationBinding To<T>();
        /// <summary>The type (usually an interface of the view) the mediator injects the view as.</summary>
        IMediationBinding ToAbstraction<T>();
    }
}

namespace strange.extensions.mediation.impl
{
    public class MediationBinding : IMediationBinding
    {
        internal readonly List<Type> mediators = new List<Type>();
        internal Type abstraction;

        public IMediationBinding To<T>()
        {
            mediators.Add(typeof(T));
            return this;
        }

        public IMediationBinding ToAbstraction<T>()
        {
            abstraction = typeof(T);
            return this;
        }
    }

    public class MediationBinder : IMediationBinder
    {
        readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();
        readonly InjectionBinder injector;

        public MediationBinder(InjectionBinder injector)
        {
            this.injector = injector;
        }

        public IMediationBinding Bind<T>()
        {
            MediationBinding b;
            if (!bindings.TryGetValue(typeof(T), out b)) bindings[typeof(T)] = b = new MediationBinding();
            return b;
        }

        /// <summary>
        /// Injects a waking view, then adds each mediator bound to its exact type to its GameObject,
        /// injects it with the view bound under the view's type and abstraction, and registers it.
        /// </summary>
        internal void Trigger(View view)
        {
            injector.Inject(view);
            view.mediators = new List<Mediator>();
            MediationBinding b;
            var type = view.GetType();
            if (!bindings.TryGetValue(type, out b)) return;
            foreach (var mediatorType in b.mediators)
            {
                var mediator = (Mediator)view.gameObject.AddComponent(mediatorType);
                view.mediators.Add(mediator);
                injector.InjectWith(mediator, view, b.abstraction == null ? new[] { type } : new[] { type, b.abstraction });
                mediator.PreRegister();
                mediator.OnRegister();
            }
        }
    }

    /// <summary>A component that is injected, and gets its mediators, when it wakes under a running context.</summary>
    public class View : MonoBehaviour
    {
        internal List<Mediator> mediators;

        protected virtual void Awake()
        {
            if (Context.Current != null) Context.Current.mediator.Trigger(this);
        }

        protected virtual void OnDestroy()
        {
            if (mediators == null) return;
            foreach (var m in mediators) m.OnRemove();
            mediators = null;
        }
    }

    public class Mediator : MonoBehaviour
    {
        public virtual void PreRegister() { }

        public virtual void OnRegister() { }

        public virtual void OnRemove() { }
    }
}
