/*
 * Base for commands whose CanExecute returns false and whose Execute does nothing unless a
 * subclass overrides them. RaiseCanExecuteChanged fires CanExecuteChanged on the application
 * dispatcher, and Dispose only sets the Disposed flag.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Garlavia.Melmedor.Infrastructure.Commands {
    public abstract class CommandBase : ICommand, IDisposable {
        protected bool Disposed {
            get;
            set;
        }

        public void RaiseCanExecuteChanged() {
            // Dispatcher.Invoke runs the handler synchronously on the UI thread, so bound controls
            // re-query CanExecute there even when this is called from another thread.
            Application.Current.Dispatcher.Invoke((Action)(() => {
                var handler = CanExecuteChanged;
                if (handler != null) {
                    handler(this, EventArgs.Empty);
                }
            }));
        }

        public event EventHandler CanExecuteChanged;

        public virtual bool CanExecute(object parameter) {
            return false;
        }

        public virtual void Execute(object parameter) {
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) {
            Disposed = true;
        }
    }
}
