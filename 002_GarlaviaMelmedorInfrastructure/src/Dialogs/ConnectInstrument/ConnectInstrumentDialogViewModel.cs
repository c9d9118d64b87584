/*
 * Drives a dialog that lets the user choose an instrument type and connect to it. The chosen type
 * becomes the connection manager's selected driver, is saved in application settings, and swaps in
 * that driver's own connection settings view, whose CanConnect flag gates the connect command.
 * Connecting runs the manager's Connect on a long-running task while a second task shows a
 * counting status message on the UI thread. A continuation on the UI scheduler restores the
 * buttons, stops the counter and reports failures; on success it may open the driver's default
 * view and then closes the window.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Garlavia.Melmedor.Infrastructure.Exceptions;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Regions;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.DriverInfo;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

namespace Garlavia.Melmedor.Infrastructure.Dialogs.ConnectInstrument
{
    public class ConnectInstrumentDialogViewModel : ViewModelBase
    {
        /// <summary>
        /// Log messages are formatted with en-US rules so their text does not depend on the culture
        /// the user has chosen.
        /// </summary>
        private readonly IFormatProvider _enUsCultureInfo;
        private List<string> _instrumentTypes;
        private string _statusMessage;
        private bool _cancelButtonMode;
        private IInstrumentConnectSettingsView _instrumentConnectSettingsView;
        private DelegateCommand _windowClosingCommand;
        private ICommand _connectCommand;
        /// <summary>
        /// A new source is created for each connect attempt; cancelling it is what ends the status
        /// counter loop.
        /// </summary>
        private CancellationTokenSource _tokenSource;

        #region Public interface

        public ConnectInstrumentDialogViewModel()
        {
            _enUsCultureInfo = CultureInfo.GetCultureInfo("en-US");

            Logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            CommonDialogService = ServiceLocator.Current.GetInstance<ICommonDialogService>();
            InstrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();

            string selectedInstrumentType = Settings.Default.SelectedInstrumentType;
            // Falls back to the first listed type when the saved type is empty or no longer
            // offered by any driver; with no drivers at all, FirstOrDefault gives null and no
            // driver is selected.
            if (string.IsNullOrEmpty(selectedInstrumentType) || InstrumentTypes.All(instrument => instrument != selectedInstrumentType))
                selectedInstrumentType = InstrumentTypes.FirstOrDefault();
            // Going through the setter also builds the settings view and saves the choice again.
            SelectedInstrumentType = selectedInstrumentType;

            CancelButtonMode = true;

            Logger.Log("Created ConnectInstrumentDialogViewModel.", Category.Debug, Priority.None);
        }

        private ILoggerFacade Logger { get; set; }

        private ICommonDialogService CommonDialogService { get; set; }

        public IInstrumentConnectionManager InstrumentConnectionManager { get; private set; }

        private bool ConnectInProgress { get; set; }

        public IList<string> InstrumentTypes
        {
            // Built once from the driver list on first read and then cached, so drivers added to
            // the manager afterwards are not listed.
            get { return _instrumentTypes ?? (_instrumentTypes = (InstrumentConnectionManager.DriverList.Select(x => x.InstrumentTypeName)).ToList()); }
        }

        public string SelectedInstrumentType
        {
            get
			{
                 // Read back from the manager rather than from a field, so it reports whatever
                 // driver the manager currently holds.
                 return InstrumentConnectionManager.SelectedDriver != null ? InstrumentConnectionManager.SelectedDriver.InstrumentTypeName : string.Empty;
			}
            set
            {
				Logger.Log(string.Format(_enUsCultureInfo, "ConnectInstrumentDialogViewModel.SelectedInstrumentType set: '{0}'", value), Category.Info, Priority.None);
				// Single throws when no driver, or more than one driver, has this type name, so
				// callers must pass a listed name; null or empty clears the selection instead.
				InstrumentConnectionManager.SelectedDriver = string.IsNullOrEmpty(value) ? null : InstrumentConnectionManager.DriverList.Single(x => x.InstrumentTypeName == value);
                OnPropertyChanged("SelectedInstrumentType");
                // Called after the driver changes because UpdateInstrumentView reads
                // SelectedInstrumentType to choose the view.
                UpdateInstrumentView();

                // Saved on every set, including the one in the constructor, so the next dialog
                // opens with the same type.
                Settings.Default.SelectedInstrumentType = value;
                Settings.Default.Save();
            }
        }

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

        #region ViewModelBase overrides

        /// <summary>
        /// Dispose(bool disposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly
        /// or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.
        /// If disposing equals false, the method has been called by the
        /// runtime from inside the finalizer and you should not reference
        /// other objects. Only unmanaged resources can be disposed.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            Logger.Log(string.Format(_enUsCultureInfo, "ConnectInstrumentDialogViewModel.Dispose({0})", disposing), Category.Debug, Priority.None);
    
            // If you need thread safety, use a lock around these  
            // operations, as well as in your methods that use the resource.  
            if (!Disposed)
            {
                // Only a direct Dispose call releases the settings view; the finalizer path leaves
                // other managed objects alone.
                if (disposing)
                {
                    if (_instrumentConnectSettingsView != null)
                    {
                        _instrumentConnectSettingsView.Dispose();
                        _instrumentConnectSettingsView = null;
                    }
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region UI logic

        private void UpdateInstrumentView()
        {
            if (_instrumentConnectSettingsView != null)
            {
                _instrumentConnectSettingsView.Dispose();
            }

            if (!string.IsNullOrEmpty(SelectedInstrumentType))
            {
                // The view name comes from the IAvailableDrivers service and is then used as a
                // named registration key to resolve the matching settings view.
                string instrumentConnectSettingsViewName =
                    ServiceLocator.Current.GetInstance<IAvailableDrivers>().DriverList.Single(d => d.InstrumentTypeName == SelectedInstrumentType).
                        ConnectDialogViewName;
                _instrumentConnectSettingsView = ServiceLocator.Current.GetInstance<IInstrumentConnectSettingsView>(instrumentConnectSettingsViewName);
                _instrumentConnectSettingsView.PropertyChanged += InstrumentConnectSettingsViewOnPropertyChanged;
            }

            // Tells the binding that the hosted view changed and re-checks ConnectCommand, since
            // CanConnect now comes from a different view.
            OnPropertyChanged("InstrumentConnectSettingsView");
            ((DelegateCommand)ConnectCommand).RaiseCanExecuteChanged();
        }

        private void InstrumentConnectSettingsViewOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // A null or empty property name means all properties may have changed, so it is
                // handled like a CanConnect change.
                case null:
                case "":
                case "CanConnect":
                    ((DelegateCommand)ConnectCommand).RaiseCanExecuteChanged();
                    break;
            } 
        }

        public UserControl InstrumentConnectSettingsView
        {
            // Exposed as a UserControl so the dialog can host it; this is null if the resolved
            // view is not a UserControl.
            get { return _instrumentConnectSettingsView as UserControl; }
        }

        public ICommand WindowClosingCommand
        {
            get 
            { 
                return _windowClosingCommand 
                    ?? (_windowClosingCommand = new DelegateCommand(ExecuteWindowClosing, CanExecuteWindowClosing)); 
            }
        }

        private void ExecuteWindowClosing()
        {
        }

        private bool CanExecuteWindowClosing()
        {
            // The window closing command reports that it cannot run while a connect is in
            // progress.
            return !ConnectInProgress;
        }

        public ICommand ConnectCommand
        {
            get { return _connectCommand ?? (_connectCommand = new DelegateCommand(ConnectExecute, ConnectCanExecute)); }
        }

        /// <summary>
        /// Runs on a background task. sync.Send posts each update to the UI thread and waits for
        /// it, so after about three seconds the message ends in "...3". The token is checked after
        /// each update, so a cancel clears the message within roughly a second.
        /// </summary>
        private void StatusCounter(SynchronizationContext sync)
        {
            var count = 1;

            do
            {

                sync.Send(o => StatusMessage = string.Format("{0}...{1}", Resources.Infrastructure_Dialogs_ConnectInstrument_ConnectInstrumentDialogViewModel_DetectingHardwareMsg, count++), null);
            
                // Cancel the connect if Cancel button is pressed.
                if (_tokenSource.Token.IsCancellationRequested)
				{
					sync.Send(o => StatusMessage = string.Empty, null);
					return;
				}

                // Allow a second for detection of new serial COM ports.
                Thread.Sleep(1000);

            } while (true);

        }

        /// <summary>
        /// Must run on the UI thread, because it captures SynchronizationContext.Current and builds
        /// the continuation scheduler from it.
        /// </summary>
        private void ConnectExecute()
        {
            try
            {
                ConnectInProgress = true;
                Mouse.OverrideCursor = Cursors.Wait;
                ((DelegateCommand)ConnectCommand).RaiseCanExecuteChanged();

                // Create a display timer task.
                SynchronizationContext sync = SynchronizationContext.Current;
                _tokenSource = new CancellationTokenSource();
                // Passing the token also keeps the counter from starting at all if the token is
                // cancelled before the task runs.
                Task.Factory.StartNew(() => StatusCounter(sync), _tokenSource.Token);

                TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();

                // Cleared before Connect starts and set back to true in both outcomes of the
                // continuation.
                CancelButtonMode = false;
                Task.Factory.StartNew(() => InstrumentConnectionManager.Connect(), TaskCreationOptions.LongRunning).ContinueWith(
                    (task) =>
                    {
                        // Re-set the visual properties associated with the connect and cancel buttons.
                        Mouse.OverrideCursor = null;
                        ConnectInProgress = false;
                        ((DelegateCommand)ConnectCommand).RaiseCanExecuteChanged();

                        // Stops the status counter whether Connect succeeded or failed.
                        _tokenSource.Cancel();

                        // AppException failures show their own message; any other exception is
                        // logged and reported with a general message. Either way the buttons are
                        // restored and the window is left open.
                        if (task.Exception != null)
                        {
                            // task.Exception is an AggregateException, so the AppException is
                            // looked for as its first inner exception.
                            var appException = task.Exception.InnerException as AppException;
                            if (appException != null)
                            {
                                Logger.Log(appException.ToString(), Category.Exception, Priority.High);
                                CommonDialogService.ShowMessageBox(GetTopWindow(), appException.Message, Resources.Infrastructure_Dialogs_ConnectInstrument_ConnectInstrumentDialogViewModel_ConnectError_Message, MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                            else
                            {
                                Logger.Log(task.Exception.ToString(), Category.Exception, Priority.High);
                                CommonDialogService.ShowMessageBox(GetTopWindow(), "Instrument failed to establish a connection", Resources.Infrastructure_Dialogs_ConnectInstrument_ConnectInstrumentDialogViewModel_ConnectError_Message, MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                            CancelButtonMode = true;
                            return;
                        }

                        CancelButtonMode = true;

                        // Only when nothing is shown in the main region and the manager reports a
                        // connection is the driver's DefaultView name used to resolve a named
                        // command that opens that view.
                        if (RegionHelper.IsRegionEmpty("MainContentRegion") && InstrumentConnectionManager.ConnectState != ConnectState.NotConnected)
                        {
                            string driverView = InstrumentConnectionManager.SelectedDriver.DefaultView;
                            ICommand cmd = ServiceLocator.Current.GetInstance<ICommand>(driverView);
                            if (cmd.CanExecute(null))
                            {
                                cmd.Execute(null);
                            }
                        }

                        // Reached only on success, because the failure branch has already
                        // returned.
                        DoCloseWindow();
                    }, uiScheduler);
            }
            catch (AppException)
            {
                // These handlers only see exceptions thrown while the tasks are being set up;
                // failures inside Connect arrive through task.Exception in the continuation
                // instead.
                CommonDialogService.ShowMessageBox(Application.Current.MainWindow, "Instrument failed to establish a connection", Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
                //unexpected exception
            catch (Exception)
            {
                CommonDialogService.ShowMessageBox(Application.Current.MainWindow, "Instrument failed to establish a connection", Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
        }

        private bool ConnectCanExecute()
        {
            // All three must hold: no connect is running, a settings view exists, and that view
            // reports it can connect.
            return !ConnectInProgress && _instrumentConnectSettingsView != null && _instrumentConnectSettingsView.CanConnect;
        }

        #endregion
    }
}
