/*
 * Prism module, exported through MEF with a shared creation policy, that registers the FL900
 * driver with the application. Initialize first runs a one-time upgrade of the user settings. It
 * then builds a DriverInformation with the instrument image, view names, site file filter and
 * supported features. Finally it hands that information to the available-drivers service and logs
 * the completion.
 */
namespace Garlavia.Melmedor.FL900
{
    #region Usings

    using System;
    using System.ComponentModel.Composition;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;
    using Garlavia.Melmedor.FL900.Properties;
    using Infrastructure;
    using Infrastructure.Services.DriverInfo;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.MefExtensions.Modularity;
    using Microsoft.Practices.Prism.Modularity;
    using Microsoft.Practices.ServiceLocation;

    #endregion

    /// <summary>
    /// Prism module for the Garlavia.Melmedor.FL900 module.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ModuleExport(typeof(FL900Module))]
    public class FL900Module : IModule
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
            // The logger is resolved when Initialize runs, not at construction.
            this._logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();

            // Upgrade copies the user settings of the previous version's user.config over the
            // current ones, once.
            if (Settings.Default.NeedsUpgrade == true)
            {
                Settings.Default.Upgrade();
                // Clearing the flag and saving makes later starts skip the upgrade.
                Settings.Default.NeedsUpgrade = false;
                Settings.Default.Save();
            }

            // The image is loaded through a pack URI from this assembly's embedded resources.
            var driverImage = new Image
            {
                Source = new BitmapImage(new Uri(@"pack://application:,,,/Garlavia.Melmedor.FL900;component/Resources/FL900Image.png"))
            };

            // Each view name must equal that view's MEF Export contract name.
            var driverInformation = new DriverInformation
            {
                DriverName = typeof(FL900Module).Assembly.FullName,
                DefaultView = MainViews.DataId,
                ProgramEditorViewName = Views.FL900ProgramEditorView.ViewName,
                ConnectDialogViewName = Dialogs.ConnectDialog.ConnectFL900DialogView.ViewName,
                InstrumentViewName = Views.FL900InstrumentView.ViewName,
                InstrumentToolsViewName = Views.FL900InstrumentToolsView.ViewName,
                InstrumentTypeName = "Garlavia FL900",
                ImportFromUsbViewName = string.Empty,
                SiteFileFilter = "FL900|*.fl9",
                ExportToFSDATAFileFilter = string.Empty,
                InstrumentImage = driverImage,
                IsProgramEditorViewSupported = true,
                IsInstrumentViewSupported = true,
                IsImportFromUsbViewSupported = false
            };

            // The driver becomes available to the application only after this call.
            ServiceLocator.Current.GetInstance<IAvailableDrivers>().AddDriverInformation(driverInformation);

            // Logged only after the driver has been registered.
            this._logger.Log("FL900 module initialized", Category.Info, Priority.None);
        }
    }
}
