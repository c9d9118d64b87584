namespace FSDataDesktop.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Input;
    using Garlavia.Melmedor.Infrastructure.ViewModels;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.ServiceLocation;
    using Microsoft.Win32;
    using Garlavia.Melmedor.Infrastructure;
    using Garlavia.Melmedor.Infrastructure.Services;

    using System.Linq;

    /// <summary>
    /// Represents a view-model for an Modem Capture viewer.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ModemCaptureViewModel : ActiveViewModelBase
    {
        #region Fields

        /// <summary>
        /// The logger facade that provides logging services, imported by MEF.
        /// </summary>
        private readonly ILoggerFacade _logger;

        /// <summary>
        /// Both services are checked for null in the constructor, so later code does not check them
        /// again.
        /// </summary>
        private readonly ICommonDialogService _commonDialogService;

        /// <summary>
        /// Fetched fresh from the service locator on each load under the "FL900" key.
        /// </summary>
        private IModemCaptureFileLoader _modemCaptureFileLoader;

        /// <summary>
        /// The filename.
        /// </summary>
        private string _filename;

        /// <summary>
        /// The data from the modem capture file.
        /// </summary>
        private List<ModemCaptureDataRecord> _modemData;

        /// <summary>
        /// The command invoked when the user presses the command button.
        /// </summary>
        private ICommand _openFileCommand;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ModemCaptureViewModel" /> class.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="commonDialogService">A service that opens up common dialog boxes and allows the viewmodels to interact with them.</param>
        [ImportingConstructor]
        public ModemCaptureViewModel(ILoggerFacade logger, ICommonDialogService commonDialogService)
        {
            if (logger == null)
            {
                throw new ArgumentNullException("logger");
            }

            if (commonDialogService == null)
            {
                throw new ArgumentNullException("commonDialogService");
            }

            this._logger = logger;
            this._commonDialogService = commonDialogService;
        }

        #endregion Constructors

        #region Properties

        public override string ViewId
        {
            get { return "MainView_ModemCaptureViewer"; }
        }

        public override string ViewName
        {
            get
            {
                return Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Views_ModemCaptureView_Title;
            }
        }

        /// <summary>
        /// Gets or sets the filename.
        /// </summary>
        public string Filename
        {
            get
            {
                return this._filename;
            }

            set
            {
                this._filename = value;
                OnPropertyChanged("Filename");
            }
        }

        /// <summary>
        /// Gets or sets the modem data.
        /// </summary>
        public List<ModemCaptureDataRecord> ModemData
        {
            get
            {
                return this._modemData;
            }

            set
            {
                this._modemData = value;
                OnPropertyChanged("ModemData");
            }
        }

        #endregion Properties

        #region Commands

        /// <summary>
        /// Gets the command for opening a file.
        /// </summary>
        public ICommand OpenFileCommand
        {
            get
            {
                return _openFileCommand ?? (_openFileCommand = new DelegateCommand(this.OpenFile));
            }
        }

        #endregion Commands

        #region Methods

        /// <summary>
        /// Method to open an FL900 modem capture file.
        /// </summary>
        private void OpenFile()
        {
            // The dialog starts with an empty name and returns the chosen one.
            var filename = string.Empty;
            // Show the open file dialog box
            if (!_commonDialogService.ShowOpenFileDialog(
                Application.Current.MainWindow,
                "Open Modem Capture File",
                "FL900 Modem Capture File|*.bin;",
                0,
                ref filename))
            {
                return;
            }

            // Filename is set before the load, so the shown name changes even if loading then
            // throws.
            Filename = filename;

            LoadFL900File();
        }

        private void LoadFL900File()
        {
            try
            {
                this._modemCaptureFileLoader = ServiceLocator.Current.GetInstance<IModemCaptureFileLoader>("FL900");

                this._modemCaptureFileLoader.LoadFromFile(Filename);
            }
            catch (Exception)
            {
                // Rethrows with the original stack; the finally still runs first.
                throw;
            }

            finally
            {
                // Runs on failure too, so ModemData gets whatever the loader holds after a partial
                // load. If the locator itself threw, the field holds the previous loader, or null
                // on the first call.
                ModemData = this._modemCaptureFileLoader.DataRecords;
            }
        }

        #endregion Methods
    }
}
