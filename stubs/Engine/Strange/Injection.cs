// Stand-in for StrangeIoC's injector (strange.extensions.injector.*): bindings by type and optional name, written from src/'s callers.
using System;
using System.Collections.Generic;
using System.Reflection;
using strange.extensions.injector.api;

namespace strange.extensions.injector.api
{
    public interface IInjectionBinder
    {
        IInjectionBinding Bind<T>();
        T GetInstance<T>(object name = null);
        object GetInstance(Type type, object name = null);
        /// <summary>Fills the [Inject] properties of an existing object, then runs its [PostConstruct] methods.</summary>
        object Inject(object target);
    }

    public interface IInjectionBinding
    {
        IInjectionBinding To<T>();
        IInjectionBinding ToSingleton();
        IInjectionBinding ToValue(object value);
        IInjectionBinding ToName(object name);
    }
}

namespace strange.extensions.injector.impl
{
    public class InjectionException : Exception
    {
        public InjectionException(string message) : base(message) { }
    }

    public class InjectionBinding : IInjectionBinding
    {
        internal readonly Type key;
        internal Type type;
        internal object name;
        internal bool singleton, hasValue, injected;
        internal object value;

        internal InjectionBinding(Type key)
        {
            this.key = key;
            type = key;
        }

        public IInjectionBinding To<T>()
        {
            type = typeof(T);
            return this;
        }

        public IInjectionBinding ToSingleton()
        {
            singleton = true;
            return this;
        }

        public IInjectionBinding ToValue(object value)
        {
            this.value = value;
            hasValue = true;
            return this;
        }

        public IInjectionBinding ToName(object name)
        {
            this.name = name;
            return this;
        }
    }

    /// <summary>
    /// Hands out instances by bound type (and name): new ones built by their parameterless constructor,
    /// singletons built once on first request, values as given; each is injected once.
    /// The latest binding of a type and name wins.
    /// </summary>
    public class InjectionBinder : IInjectionBinder
    {
        readonly List<InjectionBinding> bindings = new List<InjectionBinding>();

        public IInjectionBinding Bind<T>()
        {
            var binding = new InjectionBinding(typeof(T));
            bindings.Add(binding);
            return binding;
        }

        public T GetInstance<T>(object name = null)
        {
            return (T)GetInstance(typeof(T), name);
        }

        public object GetInstance(Type type, object name = null)
        {
            var b = bindings.FindLast(x => x.key == type && Equals(x.name, name));
            if (b == null)
                throw new InjectionException("No injection binding for " + type.FullName + (name == null ? "" : " named " + name));
            if (b.hasValue)
            {
                if (!b.injected && b.value != null)
                {
                    b.injected = true;
                    Inject(b.value);
                }
                return b.value;
            }
            var instance = Activator.CreateInstance(b.type);
            if (b.singleton)
            {
                // Cached before injection, so a dependency that asks back for it gets this same one.
                b.value = instance;
                b.hasValue = b.injected = true;
            }
            return Inject(instance);
        }

        public object Inject(object target)
        {
            var type = target.GetType();
            foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var inject = (InjectAttribute)Attribute.GetCustomAttribute(p, typeof(InjectAttribute));
                if (inject != null) p.SetValue(target, GetInstance(p.PropertyType, inject.Name), null);
            }
            foreach (var m in type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
                if (Attribute.IsDefined(m, typeof(PostConstructAttribute))) m.Invoke(target, null);
            return target;
        }

        /// <summary>Injects the target while value is also bound under the given types (a mediator and its view).</summary>
        internal void InjectWith(object target, object value, params Type[] keys)
        {
            var extra = new List<InjectionBinding>();
            foreach (var key in keys) extra.Add(new InjectionBinding(key) { value = value, hasValue = true, injected = true });
            bindings.AddRange(extra);
            try
            {
                Inject(target);
            }
            finally
            {
                foreach (var b in extra) bindings.Remove(b);
            }
        }
    }
}
