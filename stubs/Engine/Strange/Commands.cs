// Stand-in for StrangeIoC's command extension (strange.extensions.command.*): commands bound to an event, run in order when it fires.
using System;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.injector.api;

namespace strange.extensions.command.api
{
    public interface ICommand
    {
        void Execute();
    }

    public interface ICommandBinder
    {
        ICommandBinding Bind(object key);
        /// <summary>The binding made by Bind(key), or null when the key is unbound.</summary>
        ICommandBinding GetBinding(object key);
    }

    public interface ICommandBinding
    {
        ICommandBinding To<T>() where T : ICommand;
    }
}

namespace strange.extensions.command.impl
{
    public abstract class Command : ICommand
    {
        internal CommandBinder binder;
        internal bool failed;

        [Inject] public IInjectionBinder injectionBinder { get; set; }

        public abstract void Execute();

        /// <summary>Keeps this command alive after Execute, until Release.</summary>
        public void Retain()
        {
            binder.retained.Add(this);
        }

        public void Release()
        {
            binder.retained.Remove(this);
        }

        /// <summary>Called from Execute: the commands bound after this one don't run.</summary>
        public void Fail()
        {
            failed = true;
        }
    }

    public abstract class EventCommand : Command
    {
    }

    public class CommandBinding : ICommandBinding
    {
        internal readonly List<Type> commands = new List<Type>();

        public ICommandBinding To<T>() where T : ICommand
        {
            commands.Add(typeof(T));
            return this;
        }
    }

    public class CommandBinder : ICommandBinder
    {
        readonly Dictionary<object, CommandBinding> bindings = new Dictionary<object, CommandBinding>();
        readonly IInjectionBinder injector;
        internal readonly HashSet<Command> retained = new HashSet<Command>();

        public CommandBinder(IInjectionBinder injector)
        {
            this.injector = injector;
        }

        public ICommandBinding Bind(object key)
        {
            CommandBinding b;
            if (!bindings.TryGetValue(key, out b)) bindings[key] = b = new CommandBinding();
            return b;
        }

        public ICommandBinding GetBinding(object key)
        {
            CommandBinding b;
            return bindings.TryGetValue(key, out b) ? b : null;
        }

        /// <summary>Builds, injects and executes each command bound to the key, in binding order.</summary>
        public void ReactTo(object key)
        {
            CommandBinding b;
            if (!bindings.TryGetValue(key, out b)) return;
            foreach (var type in b.commands.ToArray())
            {
                var command = (ICommand)Activator.CreateInstance(type);
                var c = command as Command;
                if (c != null) c.binder = this;
                injector.Inject(command);
                command.Execute();
                if (c != null && c.failed) return;
            }
        }
    }
}
