using System;
using System.Windows.Controls;
using System.Windows.Input;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Drivers;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.ServiceLocation;

namespace Garlavia.Melmedor.FL900.Dialogs.SensorDiagnosticDialog
{
    /// <summary>
    /// The SensorDiagnosticDialogViewModel
    /// </summary>
    public class SensorDiagnosticDialogViewModel : ViewModelBase
    {
        #region Members
        private readonly ISensorDiagnosticsView _diagnosticView;
        private ICommand _cancelCommand;
        #endregion

        #region Ctor
        public SensorDiagnosticDialogViewModel(SensorDiagnosticRecord sensorDiagnosticRecord)
        {
            // The record's instrument id, formatted as text, is the key for the registered
            // diagnostics view ("38" for the FL900), so the lookup fails when nothing is
            // registered under that name.
            var serviceName = String.Format("{0}", sensorDiagnosticRecord.InstrumentId);
            _diagnosticView = ServiceLocator.Current.GetInstance<ISensorDiagnosticsView>(serviceName);
            _diagnosticView.SelectedDiagnosticRecord = sensorDiagnosticRecord;
        }
        #endregion

        #region Properties
        public UserControl DiagnosticView
        {
            // The result is null if the located view is not a UserControl.
            get { return _diagnosticView as UserControl; }
        }
        #endregion

        #region Commands
        public ICommand CloseCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new DelegateCommand(CloseCommandExecute));
            }
        }

        private void CloseCommandExecute()
        {
            DoCloseWindow();
        }
        #endregion
    }
}
