using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ComponentModel.Composition.Primitives;
using Garlavia.Melmedor.Infrastructure;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.ServiceLocation;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FSDataDesktop.Tests
{
    /// <summary>
    /// The program's parts joined as MefBootstrapper.Run and the Bootstrapper join them (same catalogs, the
    /// Log4NetLogger, one EventAggregator, the MEF service locator), without the window and the region manager
    /// (both need PresentationFramework, which Mono lacks). One per test run: MeasurementUnitManager keeps the
    /// UnitSettings it first reads. The user's profile folders point at a temporary folder first.
    /// </summary>
    public static class Program
    {
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "fsdd-tests-" + Guid.NewGuid().ToString("N"));
        private static CompositionContainer _container;
        private static IList<string> _declaredExports;

        /// <summary>The assemblies of the Bootstrapper's catalogs: the program, view models, common dialogs, data model, DAL.</summary>
        public static readonly string[] Assemblies =
        {
            "FSDataDesktop", "Garlavia.Melmedor.Infrastructure", "Garlavia.Melmedor.CommonDialogs", "Garlavia.Melmedor.DataModel", "Garlavia.Melmedor.MemoryDal"
        };

        /// <summary>The driver modules the Bootstrapper finds in its Modules folder.</summary>
        public static readonly string[] Modules = { "Garlavia.Melmedor.FS950", "Garlavia.Melmedor.FL900" };

        /// <summary>
        /// The contract of every [Export] in the assemblies and modules, read from the attributes before MEF's discovery:
        /// once Mono has failed to load a type's members it no longer hands the type out.
        /// </summary>
        public static IList<string> DeclaredExports
        {
            get { return Container != null ? _declaredExports : null; }
        }

        public static CompositionContainer Container
        {
            get
            {
                if (_container == null)
                {
                    Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, "local"));
                    Environment.SetEnvironmentVariable("HOME", Home);
                    _declaredExports = Assemblies.Concat(Modules).Select(Assembly.Load).SelectMany(Types).SelectMany(type => type.GetCustomAttributesData()
                            .Where(a => typeof(ExportAttribute).IsAssignableFrom(a.AttributeType))
                            .Select(a => a.ConstructorArguments.Select(c => c.Value as string ?? AttributedModelServices.GetContractName(c.Value as Type ?? typeof(void))).FirstOrDefault()
                                         ?? AttributedModelServices.GetContractName(type))).ToList();
                    var logger = new Log4NetLogger(DefaultSettings.GetDefaultApplicationLogFolder(), DefaultSettings.GetDefaultApplicationLogFileName());
                    var catalog = new AggregateCatalog();
                    // By name: Mono cannot load the Bootstrapper's and CommonDialogService's types (PresentationFramework).
                    foreach (var name in Assemblies)
                        catalog.Catalogs.Add(Catalog(Assembly.Load(name)));
                    _container = new CompositionContainer(catalog);
                    _container.ComposeExportedValue<ILoggerFacade>(logger);
                    _container.ComposeExportedValue<IEventAggregator>(new EventAggregator());
                    var locator = new MefServiceLocatorAdapter(_container);
                    ServiceLocator.SetLocatorProvider(() => locator);
                }
                return _container;
            }
        }

        /// <summary>
        /// The Bootstrapper's AssemblyCatalog of the assembly, less the types Mono cannot load (types that derive from
        /// or hold PresentationFramework/PresentationCore types), on which AssemblyCatalog itself fails here.
        /// </summary>
        public static ComposablePartCatalog Catalog(Assembly assembly)
        {
            return new TypeCatalog(Types(assembly).Where(Loads));
        }

        private static Type[] Types(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null).ToArray();
            }
        }

        private static bool Loads(Type type)
        {
            if (type == null)
                return false;
            try
            {
                foreach (var part in new TypeCatalog(type).Parts)
                    part.ExportDefinitions.Concat(part.ImportDefinitions.Cast<object>()).ToList();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static T Get<T>() { return Container.GetExportedValue<T>(); }
    }
}
