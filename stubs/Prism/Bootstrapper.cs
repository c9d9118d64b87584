// Stands in for Prism 4 (Microsoft.Practices.Prism: Bootstrapper, IActiveAware): only the members the program calls.
using System.Windows;
using Microsoft.Practices.Prism.Logging;

namespace Microsoft.Practices.Prism
{
    public abstract class Bootstrapper
    {
        protected ILoggerFacade Logger { get; set; }

        protected DependencyObject Shell { get; set; }

        protected abstract ILoggerFacade CreateLogger();

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell()
        {
        }

        public abstract void Run();
    }

    /// <summary>
    /// A view or view model told by its region whether it is the region's active view.
    /// </summary>
    public interface IActiveAware
    {
        bool IsActive { get; set; }
    }
}
