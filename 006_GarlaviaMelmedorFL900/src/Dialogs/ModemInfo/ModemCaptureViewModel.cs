/*
 * Loads a modem capture file into a list of records for a dialog to bind to, and deletes that file
 * when the dialog is closed. MEF creates one shared instance. The constructor checks its two
 * services, stores the file name and loads straight away, so a load failure comes out of
 * construction as an exception. The close command deletes the file and then calls the base
 * DoCloseWindow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows;
using System.Windows.Input;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;

using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.ViewModels;

namespace Garlavia.Melmedor.FL900.Dialogs.ModemInfo
{
    /// <summary>
    /// With a shared creation policy the container returns the same instance to every import, so it
    /// stays bound to the file it loaded when it was built.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ModemCaptureViewModel : ViewModelBase
    {
        private readonly ILoggerFacade _logger;
        private readonly ICommonDialogService _commonDialogService;

        #region private properties
        private string _fileName;

        private List<ModemCaptureDataRecord> _modemData;

        private ICommand _closeCommand;

        private IModemCaptureFileLoader _modemCaptureFileLoader;
        #endregion

        #region Constructor

        [ImportingConstructor]
        public ModemCaptureViewModel(ILoggerFacade logger, ICommonDialogService commonDialogService, string fileName)
        {
            if (logger == null)
            {
                throw new ArgumentNullException("logger");
            }

            if (commonDialogService == null)
            {
                throw new ArgumentNullException("commonDialogService");
            }

            _logger = logger;
            _commonDialogService = commonDialogService;

            // The name has to be stored before LoadFL900File runs, because both the loader call
            // and the close command read _fileName.
            _fileName = fileName;
            LoadFL900File();
        }
        #endregion

        /// <summary>
        /// Set once from the loader's DataRecords. The setter raises ModemData so bound views pick
        /// up the new list.
        /// </summary>
        public List<ModemCaptureDataRecord> ModemData
        {
            get { return _modemData; }
            set
            {
                _modemData = value;
                OnPropertyChanged("ModemData");
            }
        }

        #region public view model properties

        public ICommand CloseCommand
        {
            get
            {
                if (_closeCommand == null)
                {
                    _closeCommand = new DelegateCommand(OnCloseCommand);
                }

                return _closeCommand;
            }
        }
        #endregion

       

        #region private methods

        /// <summary>
        /// Deleting the capture file on close means it does not stay on disk after the dialog is
        /// dismissed. The existence check means an already missing file is simply skipped.
        /// </summary>
        private void OnCloseCommand()
        {
            // Delete the file
            if (File.Exists(_fileName))
            {
                File.Delete(_fileName);
            }

            DoCloseWindow();
        }

        private void LoadFL900File()
        {
            try
            {
                // The loader is looked up by the name "FL900" in the service locator, not
                // injected, so whichever implementation is registered under that name parses the
                // file.
                _modemCaptureFileLoader = Microsoft.Practices.ServiceLocation.ServiceLocator.Current.GetInstance<IModemCaptureFileLoader>("FL900");
                _modemCaptureFileLoader.LoadFromFile(_fileName);
            }
            catch (Exception e)
            {
                // The full exception text goes to the log and the user sees a localized message.
                // The rethrow then makes the failure visible to whoever is constructing the view
                // model.
                _logger.Log(e.ToString(), Category.Exception, Priority.High);

                _commonDialogService.ShowMessageBox(Application.Current.MainWindow, Resources.FSDataDesktop_Views_ModemCaptureView_FileOpenFailed, "Open Modem Capture File", MessageBoxImage.Error);
                throw;
            }
            finally
            {
                // Runs whether the load succeeded or failed, and publishes whatever records the
                // loader holds at that point.
                ModemData = _modemCaptureFileLoader.DataRecords;
            }
        }
        #endregion
    }
}
