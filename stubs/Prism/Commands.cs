// Stands in for Prism 4 (Microsoft.Practices.Prism.Commands): only the members the program calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using System.Windows.Threading;

namespace Microsoft.Practices.Prism.Commands
{
    public abstract class DelegateCommandBase : ICommand
    {
        private readonly Action<object> _executeMethod;
        private readonly Func<object, bool> _canExecuteMethod;
        private readonly List<KeyValuePair<EventHandler, Dispatcher>> _canExecuteChangedHandlers = new List<KeyValuePair<EventHandler, Dispatcher>>();

        protected DelegateCommandBase(Action<object> executeMethod, Func<object, bool> canExecuteMethod)
        {
            if (executeMethod == null)
                throw new ArgumentNullException("executeMethod");

            _executeMethod = executeMethod;
            // A null canExecuteMethod means the command can always execute in this stub, whereas
            // Prism 4's command constructors throw ArgumentNullException when either delegate is
            // null.
            _canExecuteMethod = canExecuteMethod ?? (parameter => true);
        }

        /// <summary>
        /// Raised only by RaiseCanExecuteChanged; each handler runs on the dispatcher of the thread that added it, if that
        /// thread has one.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // Handlers are held strongly here, so a subscriber stays reachable until it
            // unsubscribes, whereas Prism's DelegateCommandBase keeps CanExecuteChanged handlers
            // through weak references.
            add
            {
                lock (_canExecuteChangedHandlers)
                    _canExecuteChangedHandlers.Add(new KeyValuePair<EventHandler, Dispatcher>(value, Dispatcher.FromThread(Thread.CurrentThread)));
            }
            remove
            {
                lock (_canExecuteChangedHandlers)
                {
                    int index = _canExecuteChangedHandlers.FindIndex(h => h.Key == value);
                    if (index >= 0)
                        _canExecuteChangedHandlers.RemoveAt(index);
                }
            }
        }

        public void RaiseCanExecuteChanged()
        {
            KeyValuePair<EventHandler, Dispatcher>[] handlers;
            lock (_canExecuteChangedHandlers)
                handlers = _canExecuteChangedHandlers.ToArray();

            foreach (var handler in handlers)
            {
                if (handler.Value != null && !handler.Value.CheckAccess())
                    handler.Value.BeginInvoke(handler.Key, this, EventArgs.Empty);
                else
                    handler.Key(this, EventArgs.Empty);
            }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecuteMethod(parameter);
        }

        public void Execute(object parameter)
        {
            _executeMethod(parameter);
        }
    }

    public class DelegateCommand : DelegateCommandBase
    {
        public DelegateCommand(Action executeMethod) : this(executeMethod, null)
        {
        }

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
            : base(parameter => executeMethod(), canExecuteMethod == null ? (Func<object, bool>)null : parameter => canExecuteMethod())
        {
            if (executeMethod == null)
                throw new ArgumentNullException("executeMethod");
        }

        public bool CanExecute()
        {
            return CanExecute(null);
        }

        public void Execute()
        {
            Execute(null);
        }
    }

    public class DelegateCommand<T> : DelegateCommandBase
    {
        public DelegateCommand(Action<T> executeMethod) : this(executeMethod, null)
        {
        }

        /// <summary>
        /// Any T is accepted in this stub, unlike Prism's DelegateCommand&lt;T&gt;, which throws
        /// InvalidCastException when T is a value type that is not nullable.
        /// </summary>
        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
            : base(parameter => executeMethod((T)parameter), canExecuteMethod == null ? (Func<object, bool>)null : parameter => canExecuteMethod((T)parameter))
        {
            if (executeMethod == null)
                throw new ArgumentNullException("executeMethod");
        }
    }

    /// <summary>
    /// One command over the registered ones: it can execute when all of them can, and executes each of them.
    /// </summary>
    public class CompositeCommand : ICommand
    {
        private readonly List<ICommand> _registeredCommands = new List<ICommand>();

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Registering the same command twice, or the composite itself, is accepted here, whereas
        /// Prism throws for both.
        /// </summary>
        public virtual void RegisterCommand(ICommand command)
        {
            lock (_registeredCommands)
                _registeredCommands.Add(command);

            command.CanExecuteChanged += OnRegisteredCommandCanExecuteChanged;
            OnRegisteredCommandCanExecuteChanged(this, EventArgs.Empty);
        }

        public virtual bool CanExecute(object parameter)
        {
            var commands = RegisteredCommands();
            return commands.Length > 0 && commands.All(c => c.CanExecute(parameter));
        }

        public virtual void Execute(object parameter)
        {
            foreach (var command in RegisteredCommands())
                command.Execute(parameter);
        }

        private ICommand[] RegisteredCommands()
        {
            lock (_registeredCommands)
                return _registeredCommands.ToArray();
        }

        private void OnRegisteredCommandCanExecuteChanged(object sender, EventArgs e)
        {
            var handler = CanExecuteChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
