/*
 * Registers the FS950 driver with the host application when the module loader calls Initialize.
 * Initialize first carries user settings forward from an earlier installation when the
 * NeedsUpgrade flag is set. It then builds a DriverInformation record naming the driver's views,
 * file filter and image, and hands it to the IAvailableDrivers service. Both services are resolved
 * through ServiceLocator.Current, so the locator must be set up before this module initializes.
 */
namespace Garlavia.Melmedor.FS950
{
    #region Usings

    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;
    using System;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Modularity;
    using Microsoft.Practices.ServiceLocation;
    using Infrastructure.Services.DriverInfo;
    using System.ComponentModel.Composition;
    using Microsoft.Practices.Prism.MefExtensions.Modularity;
    using Garlavia.Melmedor.FS950.Properties;

    #endregion

    /// <summary>
    /// Prism module for the Garlavia.Melmedor.FS950 module.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ModuleExport(typeof(FS950Module))]
    public class FS950Module : IModule
    {
        /// <summary>
        /// Logger.
        /// </summary>
        private ILoggerFacade _logger;

        /// <summary>
        /// Initializes the driver.
        /// </summary>
        public void Initialize()
        {
            // The logger is pulled from the service locator rather than injected, and within the
            // shown code it is written only once, at the end of Initialize.
            this._logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();

            //////////// Migrate old user setttings (R7.60 and earlier) user.config file

            if (Settings.Default.NeedsUpgrade == true)
            {
                // Upgrade copies setting values saved by a previous application version into the
                // current settings.
                Settings.Default.Upgrade();
                // Clearing the flag and saving it makes the migration run once; without Save the
                // flag would read true again on the next start and the old values would be copied
                // over again.
                Settings.Default.NeedsUpgrade = false;
                Settings.Default.Save();
            }
            // The pack URI points into the Garlavia.Melmedor.Infrastructure assembly, so the image
            // must be a resource there, not in this module.
            var driverImage = new Image
            {
                Source = new BitmapImage(new Uri(@"pack://application:,,,/Garlavia.Melmedor.Infrastructure;component/Resources/FS950Image.png"))
            };
            
                // DriverName is the assembly's full name, so it changes with the assembly version;
                // the view names come from the views' own ViewName constants, which are also their
                // export names, while DefaultView and ConnectDialogViewName are literal strings.
                var driverInformation = new DriverInformation
                {
                    DriverName = typeof(FS950Module).Assembly.FullName,
                    DefaultView = "MainView_Data",
                    ProgramEditorViewName = Garlavia.Melmedor.FS950.Views.FS950ProgramEditorView.ViewName,
                    ConnectDialogViewName = "Connect_FS950_Dialog_View",
                    InstrumentViewName = Views.FS950InstrumentView.ViewName,
                    InstrumentToolsViewName = FS950.Views.FS950InstrumentToolsView.ViewName,
                    InstrumentTypeName = "Garlavia FL1500",
                    ImportFromUsbViewName = Views.FS950ImportFromUsbView.ViewName,
                    SiteFileFilter = "FL1500|*.fl1",
                    ExportToFSDATAFileFilter = string.Empty,
                    InstrumentImage = driverImage,
                    IsProgramEditorViewSupported = true,
                    IsInstrumentViewSupported = true,
                    IsImportFromUsbViewSupported = true
                };

                // This call is what makes the driver known to the rest of the program; if
                // resolving the service throws, Initialize stops here and the log line is not
                // written.
                ServiceLocator.Current.GetInstance<IAvailableDrivers>().AddDriverInformation(driverInformation );
                
            this._logger.Log("FS950 module initialized", Category.Info, Priority.None);
        }

    }
}
