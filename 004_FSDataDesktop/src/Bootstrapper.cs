/*
 * Starts the desktop application through Prism's MEF bootstrapping. The base MefBootstrapper calls
 * these overrides in a fixed order: the logger is built from the default log folder and file name,
 * the catalog is filled, the container is configured, and then the exported MainWindow is resolved
 * as the shell and shown. Because the logger exists first, the catalog step can log the module
 * path. The container is built from the catalog, so every export used here, including MainWindow
 * and LocalizationManager, must come from one of the catalogued assemblies.
 */
using System.ComponentModel.Composition.Hosting;
using System.Reflection;
using System.Windows;
using Garlavia.Melmedor.CommonDialogs;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Localization;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Garlavia.Melmedor.MemoryDal;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.MefExtensions;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using Microsoft.Practices.ServiceLocation;

namespace FSDataDesktop
{
    public class Bootstrapper : MefBootstrapper
    {
        private const string ModulePath = "Modules";

        protected override ILoggerFacade CreateLogger()
        {
            return new Log4NetLogger(DefaultSettings.GetDefaultApplicationLogFolder(), DefaultSettings.GetDefaultApplicationLogFileName());
        }

        protected override DependencyObject CreateShell()
        {
            return Container.GetExportedValue<MainWindow>();
        }

        protected override void InitializeShell()
        {
            base.InitializeShell();

            // The culture is initialized after the base shell setup and before the window is
            // shown.
            var culture = ServiceLocator.Current.GetInstance(typeof (LocalizationManager));
            ((LocalizationManager) culture).InitializeCulture();

            // Shell holds the MainWindow export resolved in CreateShell, so this cast holds, and
            // MainWindow's dialog code later reads Application.Current.MainWindow.
            Application.Current.MainWindow = (MainWindow) Shell;
            Application.Current.MainWindow.Show();
        }

        protected override void ConfigureAggregateCatalog()
        {
            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(Bootstrapper).Assembly));

            // View Models
            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof (ViewModelBase).Assembly));

            // Common Dialogs
            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(CommonDialogService).Assembly));

            // Data Model Project
            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(Site).Assembly));

            // DAL Project
            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(GenericRepository<>).Assembly));

            // The modules are looked for in the Modules folder beside the exe, whatever the
            // current working directory.
            var pathToThisFile = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            pathToThisFile += @"\Modules";
            Logger.Log("Module Path: " + pathToThisFile, Category.Debug, Priority.None);

            // When the folder is absent, no module catalog is added and only the fixed assemblies
            // above are composed. DirectoryCatalog throws on a missing directory.
            if (Directory.Exists(pathToThisFile))
            {
                var moduleCatalog = new DirectoryCatalog(pathToThisFile);
                AggregateCatalog.Catalogs.Add(moduleCatalog);
            }
        }

        protected override void ConfigureContainer()
        {
            base.ConfigureContainer();

            // The container lives until application exit, and disposing it then releases the
            // disposable parts it created.
            Application.Current.Exit += (sender, e) => Container.Dispose();
        }
    }
}
