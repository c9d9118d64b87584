// Stands in for Prism 4 MEF extensions (Microsoft.Practices.Prism.MefExtensions, .Modularity) and
// Prism's Modularity.IModule: only the members the program calls.
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.ServiceLocation;

namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }
}

namespace Microsoft.Practices.Prism.MefExtensions.Modularity
{
    /// <summary>
    /// Exports a module class under the IModule contract, so the bootstrapper finds it in the catalogs.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ModuleExportAttribute : ExportAttribute
    {
        public ModuleExportAttribute(Type moduleType) : base(typeof(IModule))
        {
            ModuleType = moduleType;
        }

        public Type ModuleType { get; private set; }
    }
}

namespace Microsoft.Practices.Prism.MefExtensions
{
    public abstract class MefBootstrapper : Bootstrapper
    {
        protected AggregateCatalog AggregateCatalog { get; set; }

        protected CompositionContainer Container { get; set; }

        protected virtual void ConfigureAggregateCatalog()
        {
        }

        protected virtual void ConfigureContainer()
        {
        }

        /// <summary>
        /// Logger, catalogs, container with the shared logger, event aggregator and region manager, service locator,
        /// shell (given the region manager), then every exported module is created through MEF and initialized.
        /// </summary>
        public override void Run()
        {
            Logger = CreateLogger();

            AggregateCatalog = new AggregateCatalog();
            ConfigureAggregateCatalog();

            Container = new CompositionContainer(AggregateCatalog);
            var regionManager = new RegionManager();
            Container.ComposeExportedValue<ILoggerFacade>(Logger);
            Container.ComposeExportedValue<IEventAggregator>(new EventAggregator());
            Container.ComposeExportedValue<IRegionManager>(regionManager);

            var locator = new MefServiceLocatorAdapter(Container);
            ServiceLocator.SetLocatorProvider(() => locator);

            ConfigureContainer();

            Shell = CreateShell();
            if (Shell != null)
            {
                RegionManager.SetRegionManager(Shell, regionManager);
                RegionManager.UpdateRegions();
                InitializeShell();
            }

            foreach (var module in Container.GetExportedValues<IModule>())
                module.Initialize();
        }
    }

    /// <summary>
    /// Service locator over a MEF container: the instance is the single export of the type's contract, or of the key.
    /// </summary>
    public class MefServiceLocatorAdapter : IServiceLocator
    {
        private readonly CompositionContainer _compositionContainer;

        public MefServiceLocatorAdapter(CompositionContainer compositionContainer)
        {
            _compositionContainer = compositionContainer;
        }

        public object GetInstance(Type serviceType)
        {
            return GetInstance(serviceType, null);
        }

        public object GetInstance(Type serviceType, string key)
        {
            try
            {
                return _compositionContainer.GetExports(serviceType, null, key).Single().Value;
            }
            catch (Exception ex)
            {
                throw new ActivationException(
                    string.Format("Activation error occurred while trying to get instance of type {0}, key \"{1}\"", serviceType.Name, key), ex);
            }
        }

        public TService GetInstance<TService>()
        {
            return (TService)GetInstance(typeof(TService), null);
        }

        public TService GetInstance<TService>(string key)
        {
            return (TService)GetInstance(typeof(TService), key);
        }
    }
}
