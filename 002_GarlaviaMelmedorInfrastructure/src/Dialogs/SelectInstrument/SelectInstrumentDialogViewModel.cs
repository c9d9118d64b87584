/*
 * Supplies the instrument choices for the selection dialog and remembers the user's pick across
 * sessions in application settings. The list is built lazily from the available drivers, keeping
 * only those that support the program editor view. The constructor preselects the saved type when
 * it is still in that list, otherwise the first entry, otherwise an empty string. Select writes a
 * non-empty choice to Settings.Default, saves it and closes the window, and it can run only while
 * a type is selected.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Garlavia.Melmedor.Infrastructure.Exceptions;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.DriverInfo;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

namespace Garlavia.Melmedor.Infrastructure.Dialogs.SelectInstrument
{
    public class SelectInstrumentDialogViewModel : ViewModelBase
    {
        #region Constructors

        /// <summary>
        /// Constructs a new ViewModel for SelectInstrumentDialogView.
        /// </summary>
        public SelectInstrumentDialogViewModel()
        {
            _enUsCultureInfo = CultureInfo.GetCultureInfo("en-US");

            Logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            CommonDialogService = ServiceLocator.Current.GetInstance<ICommonDialogService>();
            DriverInformationManager = ServiceLocator.Current.GetInstance<IAvailableDrivers>();

            var savedInstrumentType = Settings.Default.SelectedInstrumentType;
            // Example: a saved "X" with available types A and B falls back to A; with no supported
            // drivers the selection becomes empty and SelectCommand cannot execute.
            // InstrumentTypes is first read here, so DriverInformationManager must already be
            // assigned.
            if (string.IsNullOrEmpty(savedInstrumentType) || InstrumentTypes.All(instrument => instrument.InstrumentTypeName != savedInstrumentType))
            {
                if (InstrumentTypes.FirstOrDefault() == null)
                {
                    SelectedInstrumentType = string.Empty;
                }
                else
                {
                    savedInstrumentType = InstrumentTypes.FirstOrDefault().InstrumentTypeName;
                    SelectedInstrumentType = savedInstrumentType;
                }
            }
            else
            {
                SelectedInstrumentType = savedInstrumentType;
            }
            // CancelButtonMode starts true for each new instance.
            CancelButtonMode = true;

            Logger.Log("Created SelectInstrumentDialogViewModel.", Category.Debug, Priority.None);
        }

        #endregion

        #region Properties

        private ILoggerFacade Logger { get; set; }
        private ICommonDialogService CommonDialogService { get; set; }
        public IAvailableDrivers DriverInformationManager { get; private set; }

        /// <summary>
        /// Gets the list of names of all available Instrument Types.
        /// </summary>
        public IList<IDriverInformation> InstrumentTypes
        {
            // Evaluated once on first access and cached in _instrumentTypes, so later changes to
            // the driver list are not reflected.
            get { return _instrumentTypes ?? (_instrumentTypes = DriverInformationManager.DriverList.Where(x => x.IsProgramEditorViewSupported).ToList()); }
        }

        /// <summary>
        /// Gets or sets the selected instrument type.
        /// </summary>
        public string SelectedInstrumentType
        {
            get { return _selectedInstrumentType; }
            set
            {
                // Null is stored as an empty string, so once the constructor has run the getter
                // never returns null.
                _selectedInstrumentType = string.IsNullOrEmpty(value) ? string.Empty : value;
                OnPropertyChanged("SelectedInstrumentType");
            }
        }

        /// <summary>
        /// Gets the status message.
        /// </summary>
        public string StatusMessage
        {
            get { return _statusMessage; }
            private set
            {
                _statusMessage = value;
                OnPropertyChanged("StatusMessage");
            }
        }

        public bool CancelButtonMode
        {
            get { return _cancelButtonMode; }
            set
            {
                _cancelButtonMode = value;
                OnPropertyChanged("CancelButtonMode");
            }
        }
        #endregion

        #region Disposable

        protected override void Dispose(bool disposing)
        {
            // Logs the disposing flag before passing disposal to the base view model; the view
            // disposes this object when its window closes.
            Logger.Log(string.Format(_enUsCultureInfo, "SelectInstrumentDialogViewModel.Dispose({0})", disposing), Category.Debug, Priority.None);

            base.Dispose(disposing);
        }

        #endregion

        #region SelectCommand
        /// <summary>
        /// Gets the Select command.
        /// </summary>
        public ICommand SelectCommand
        {
            // Created on first use with SelectCanExecute as its guard; the view checks CanExecute
            // before calling Execute.
            get { return _selectCommand ?? (_selectCommand = new DelegateCommand(SelectExecute, SelectCanExecute)); }
        }

        /// <summary>
        /// Called when the Select command is invoked.
        /// </summary>
        private void SelectExecute()
        {

            // An empty selection skips saving and only closes, so the previously saved type is
            // kept.
            if (!string.IsNullOrEmpty(SelectedInstrumentType))
            {
                Settings.Default.SelectedInstrumentType = SelectedInstrumentType;
                Settings.Default.Save();
            }
            DoCloseWindow();
        }

        /// <summary>
        /// Determine if the Select command can execute.
        /// </summary>
        private bool SelectCanExecute()
        {
            return (!string.IsNullOrEmpty(_selectedInstrumentType));
        }
        #endregion

        /// <summary>
        /// ModelTypeStandard starts false and ModelTypeAdvanced true, so advanced is the default;
        /// the two flags are independent, and setting one does not clear the other.
        /// </summary>
        private bool _modelTypeStandard;
        public bool ModelTypeStandard
        {
            get { return _modelTypeStandard; }
            set { _modelTypeStandard = value; OnPropertyChanged("ModelTypeStandard"); }
        }

        private bool _modelTypeAdvanced = true;
        public bool ModelTypeAdvanced
        {
            get { return _modelTypeAdvanced; }
            set { _modelTypeAdvanced = value; OnPropertyChanged("ModelTypeAdvanced"); }
        }

        #region private members
        private readonly IFormatProvider _enUsCultureInfo;
        private List<IDriverInformation> _instrumentTypes;
        private string _selectedInstrumentType;
        private string _statusMessage;
        private bool _cancelButtonMode;
        private ICommand _selectCommand;
        #endregion
    }
}
