using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;

namespace Garlavia.Melmedor.Infrastructure.ViewModels
{
    /// <summary>
    /// Base of the view models: property change notification, a request to close the window that
    /// shows the view model, and disposal. Window types are touched only by GetTopWindow.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable, IWeakEventListener
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised by DoCloseWindow; the dialog services close the window from it.
        /// </summary>
        public event EventHandler CloseWindowEvent;

        /// <summary>
        /// True once Dispose has run.
        /// </summary>
        protected bool Disposed { get; private set; }

        /// <summary>
        /// A null name tells bindings that every property may have changed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises PropertyChanged for the property the expression names, e.g. () => Level.
        /// </summary>
        protected void OnPropertyChanged<T>(Expression<Func<T>> property)
        {
            OnPropertyChanged(((MemberExpression)property.Body).Member.Name);
        }

        protected void DoCloseWindow()
        {
            var handler = CloseWindowEvent;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The active window of the application, else its main window; the owner for message boxes.
        /// </summary>
        protected Window GetTopWindow()
        {
            var application = Application.Current;
            if (application == null)
            {
                return null;
            }

            return application.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive) ?? application.MainWindow;
        }

        /// <summary>
        /// Handles the events of the weak event managers the view model listens to; false means
        /// the event was not handled.
        /// </summary>
        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            return false;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            Disposed = true;
        }
    }
}
