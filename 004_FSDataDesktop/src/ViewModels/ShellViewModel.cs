/*
 * Drives the main window: it resolves shared services from the service locator, exposes navigation
 * commands looked up by key along with connect/disconnect, download and settings commands, and
 * turns the connection manager's ConnectState into status text, a brush and a button caption. Two
 * inputs keep it current. Weak PropertyChanged notifications from the connection manager arrive in
 * ReceiveWeakEvent, which re-raises the dependent property names and re-queries command
 * availability. MainViewActivatedEvent from the event aggregator records the active view, which
 * decides whether connect/disconnect is enabled. The constructor resolves its services at once, so
 * the locator must be configured before the shell is built.
 */
#region

using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Garlavia.Melmedor.Infrastructure.Events;
using Garlavia.Melmedor.Infrastructure.MeasurementsManager;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Garlavia.Melmedor.Infrastructure.Drivers;
using Garlavia.Melmedor.Infrastructure.Properties;
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

#endregion

namespace FSDataDesktop.ViewModels
{
    /// <summary>
    /// Most state here is derived on demand from InstrumentConnectionManager.ConnectState rather
    /// than stored, so any state change must be announced by re-raising the derived property names.
    /// </summary>
    public class ShellViewModel : ViewModelBase
    {
        /// <summary>
        /// Backing fields for commands created on first access; each getter fills its field once
        /// and returns the same instance afterwards.
        /// </summary>
        private ICommand _showInstrumentViewCommand;
        private ICommand _showDataViewCommand;
        private ICommand _showReportsViewCommand;
        private ICommand _showLogViewerViewCommand;
        private ICommand _showProgramEditorViewCommand;
        private ICommand _showInstrumentToolsViewCommand;
        private ICommand _showSoftwareUpdatesViewCommand;
        private ICommand _showUserManualsViewCommand;
        private ICommand _showImportExportViewCommand;
        private ICommand _showModemCaptureViewerCommand;
        private ICommand _showContactUsViewCommand;
        private ICommand _showAboutViewCommand;
        private ICommand _showSettingsViewCommand;
        private ICommand _connectDisconnectCommand;
        private ICommand _downloadCommand;

        /// <summary>
        /// One brush per connection state, created once per view model so ConnectStateColor hands
        /// out the same instances on every read.
        /// </summary>
        private readonly SolidColorBrush _silverBrush = new SolidColorBrush(Colors.Silver);
        private readonly SolidColorBrush _steelBlueBrush = new SolidColorBrush(Colors.SteelBlue);
        private readonly SolidColorBrush _goldenrodBrush = new SolidColorBrush(Colors.Goldenrod);
        private readonly SolidColorBrush _limeGreenBrush = new SolidColorBrush(Colors.LimeGreen);

        /// <summary>
        /// Cache for AppVersionString; filled the first time the property is read, which happens
        /// during construction when the version is logged.
        /// </summary>
        private string _appVersionString;

        #region constructors

        /// <summary>
        ///     Constructor
        /// </summary>
        public ShellViewModel()
        {
            // Force creation of MeasurementsManagerInstance.
            ServiceLocator.Current.GetInstance<IMeasurementsManager>();
            // The remaining services are kept in properties because later commands and property
            // getters depend on them, not only the constructor.
            Logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            CommonDialog = ServiceLocator.Current.GetInstance<ICommonDialogService>();
            EventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            InstrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();
            ApplicationDialogService = ServiceLocator.Current.GetInstance<IApplicationDialogService>();

            // Both handlers are trivial (OnAppShutdown does nothing, CanAppShutdown returns true),
            // so joining the application shutdown composite command never blocks shutdown.
            AppShutdownCommand = new DelegateCommand<CancelEventArgs>(OnAppShutdown, CanAppShutdown);
            ApplicationCompositeCommands.ApplicationShutdownCommand.RegisterCommand(AppShutdownCommand);
            // Records which main view is active; ConnectDisconnectCanExecute depends on the id
            // stored by this handler.
            EventAggregator.GetEvent<MainViewActivatedEvent>().Subscribe(OnMainViewActivatedEvent);
            // Passing an empty property name subscribes to every property change of the manager;
            // notifications are delivered through the weak event manager to ReceiveWeakEvent
            // rather than a direct event handler.
            PropertyChangedEventManager.AddListener(InstrumentConnectionManager, this, string.Empty);
            // Only the two properties built from localized resource strings are re-raised, so
            // bindings read them again in the new UI culture.
            CultureManager.UICultureChanged += (sender, args) =>
                                                   {
                                                       // ConnectionStateText and ConnectDisconnectText read
                                                       // Resources at get time, so raising the change is
                                                       // enough to show the new language.
                                                       OnPropertyChanged("ConnectDisconnectText");
                                                       OnPropertyChanged("ConnectionStateText");
                                                   };

            // Reading AppVersionString here also fills its cache.
            Logger.Log(string.Format("Application version: {0}", AppVersionString), Category.Info, Priority.None);
        }
        #endregion constructors

        /// <summary>
        /// Called by the weak event manager; returning false reports the event as not handled,
        /// which happens for non-PropertyChanged arguments and for senders other than the
        /// connection manager.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var args = e as PropertyChangedEventArgs;

            if (args == null)
                return false;

            // The casts below hold because the command getters always create DelegateCommand
            // instances, and calling a getter here creates the command if no binding has done so
            // yet.
            if (sender is IInstrumentConnectionManager)
            {
                switch (args.PropertyName)
                {
                    // A null or empty property name means all properties changed, so both commands
                    // are re-queried and the same empty name is forwarded, making bindings on this
                    // view model refresh every property.
                    case null:
                    case "":
                        ((DelegateCommand)ConnectDisconnectCommand).RaiseCanExecuteChanged();
                        ((DelegateCommand)DownloadCommand).RaiseCanExecuteChanged();
                        OnPropertyChanged(args.PropertyName);
                        break; 
                    
                    // A state change fans out to every name derived from it. For example,
                    // Disconnected to Connecting shows the connecting text, the steel blue brush
                    // and the Disconnect caption, while the download command stays disabled
                    // because the state is not Connected.
                    case "ConnectState":
                        ((DelegateCommand)ConnectDisconnectCommand).RaiseCanExecuteChanged();
                        ((DelegateCommand)DownloadCommand).RaiseCanExecuteChanged();
                        OnPropertyChanged("ConnectState");
                        OnPropertyChanged("ConnectedInstrumentSiteId");
                        OnPropertyChanged("ConnectionStateText");
                        OnPropertyChanged("ConnectStateColor");
                        OnPropertyChanged("ConnectDisconnectText");
                        break;

                    // A site id change affects only the displayed site id, so command availability
                    // is not re-queried.
                    case "SiteId":
                        OnPropertyChanged("ConnectedInstrumentSiteId");
                        break;
                }

                // Any property name from the manager counts as handled, including names no case
                // above reacts to.
                return true;
            }

            return false;
        }

        #region commands

        /// <summary>
        /// Navigation commands are not built here; each is fetched from the locator under a string
        /// key on first access, so a key must be registered before a binding reads the property.
        /// </summary>
        public ICommand ShowInstrumentViewCommand
        {
            get
            {
                return _showInstrumentViewCommand ??
                   (_showInstrumentViewCommand = ServiceLocator.Current.GetInstance<ICommand>("MainView_Instrument"));
            }
        }

        public ICommand ShowDataViewCommand
        {
            get
            {
                return _showDataViewCommand ??
                   (_showDataViewCommand = ServiceLocator.Current.GetInstance<ICommand>("MainView_Data"));
            }
        }

        public ICommand ShowReportsViewCommand
        {
            get
            {
                return _showReportsViewCommand ??
                   (_showReportsViewCommand = ServiceLocator.Current.GetInstance<ICommand>("MainView_Reports"));
            }
        }

        public ICommand ShowLogViewerViewCommand
        {
            get 
            {
                return _showLogViewerViewCommand ?? 
                    (_showLogViewerViewCommand = ServiceLocator.Current.GetInstance<ICommand>("MainView_LogViewer")); 
            } 
        }

        public ICommand ShowProgramEditorViewCommand
        {
            get
            {
                return _showProgramEditorViewCommand ??
                   (_showProgramEditorViewCommand = ServiceLocator.Current.GetInstance<ICommand>("MainView_ProgramEditor"));
            }
        }

        public ICommand ShowInstrumentToolsViewCommand
        {
            get 
            {
                return _showInstrumentToolsViewCommand ?? 
                       (_showInstrumentToolsViewCommand = ServiceLocator.Current.GetInstance<ICommand>("MainView_InstrumentTools"));
            }
        }

        public ICommand ShowSoftwareUpdatesViewCommand
        {
            get
            {
                return _showSoftwareUpdatesViewCommand ??
                   (_showSoftwareUpdatesViewCommand = ServiceLocator.Current.GetInstance<ICommand>("MainView_SoftwareUpdates"));
            }
        }

        public ICommand ShowUserManualsViewCommand
        {
            get
            {
                return _showUserManualsViewCommand ??
                       (_showUserManualsViewCommand = ServiceLocator.Current.GetInstance<ICommand>("MainView_UserManuals"));
            }
        }
        public ICommand ShowImportExportViewCommand
        {
            get {
                return _showImportExportViewCommand ?? 
                    (_showImportExportViewCommand = ServiceLocator.Current.GetInstance<ICommand>("MainView_ImportExport")); 
            }
        }

        public ICommand ShowModemCaptureViewerCommand
        {
            get 
            {
                return _showModemCaptureViewerCommand ?? 
                    (_showModemCaptureViewerCommand = ServiceLocator.Current.GetInstance<ICommand>("MainView_ModemCaptureViewer")); 
            }
        }

        public ICommand ShowContactUsViewCommand
        {
            get
            {
                return _showContactUsViewCommand ??
                       (_showContactUsViewCommand = ServiceLocator.Current.GetInstance<ICommand>("MainView_ContactUs"));
            }
        }

        public ICommand ShowAboutViewCommand
        {
             get
             {
                 return _showAboutViewCommand ??
                        (_showAboutViewCommand = ServiceLocator.Current.GetInstance<ICommand>("MainView_About"));
             }
        }
        
        /// <summary>
        /// Unlike the navigation commands, the settings command is created locally, has no
        /// can-execute condition and opens the dialog owned by the main window.
        /// </summary>
        public ICommand ShowSettingsViewCommand
        {
            get { return _showSettingsViewCommand ?? (_showSettingsViewCommand = new DelegateCommand(ShowApplicationSettingsDialog)); }
        }

        private void ShowApplicationSettingsDialog()
        {
            ApplicationDialogService.ShowSettingsDialog(Application.Current.MainWindow);
        }

        public ICommand ConnectDisconnectCommand
        {
            get { return _connectDisconnectCommand ?? (_connectDisconnectCommand = new DelegateCommand(ConnectDisconnectExecute, ConnectDisconnectCanExecute)); }
        }

        /// <summary>
        /// Any state other than Disconnected, including Connecting, Downloading and
        /// BulkCommandMode, leads to Disconnect; this matches ConnectDisconnectText, which shows
        /// the Disconnect caption in all those states.
        /// </summary>
        private void ConnectDisconnectExecute()
        {
            // If connected, ask for disconnect
            if (InstrumentConnectionManager.ConnectState != ConnectState.Disconnected)
            {
                InstrumentConnectionManager.Disconnect();
            }
            else
            {
                ApplicationDialogService.ShowConnectInstrumentDialog(Application.Current.MainWindow);
            }
        }
        
        /// <summary>
        /// Disabled while the program editor or software updates view is active. Before any
        /// MainViewActivatedEvent arrives, MainViewId is null, so the command starts enabled.
        /// </summary>
        private bool ConnectDisconnectCanExecute()
        {
            return MainViewId != "MainView_ProgramEditor" && MainViewId != "MainView_SoftwareUpdates";
        }

        public ICommand DownloadCommand
        {
            get { return _downloadCommand ?? (_downloadCommand = new DelegateCommand(DownloadCommandExecute, CanDownloadCommandExecute)); }
        }

        /// <summary>
        /// CanDownloadCommandExecute checks the manager's state, but this method checks the
        /// instrument's own state too and returns quietly when there is no instrument or it is not
        /// Connected.
        /// </summary>
        private void DownloadCommandExecute()
        {
            IInstrument instrument = InstrumentConnectionManager.Instrument;
            
            if (instrument == null)
                return;
            
            if (instrument.ConnectState != ConnectState.Connected)
                return;
            
            InstrumentConnectionManager.Instrument.ShowDownloadDataDialog(Application.Current.MainWindow, true);
        }

        /// <summary>
        /// Only Connected enables download; Downloading and BulkCommandMode, although shown as
        /// connected, disable it.
        /// </summary>
        private bool CanDownloadCommandExecute()
        {
            return InstrumentConnectionManager.ConnectState == ConnectState.Connected;
        }
        #endregion commands

        #region event handlers
        
        /// <summary>
        /// Registered with the application shutdown composite command in the constructor.
        /// </summary>
        public DelegateCommand<CancelEventArgs> AppShutdownCommand { get; set; }

        /// <summary>
        ///     Application shutdown handler
        /// </summary>
        /// <param name="args"></param>
        private static void OnAppShutdown(CancelEventArgs args)
        {
        }

        /// <summary>
        ///     Returns true if the App is shuting down
        /// </summary>
        /// <param name="args">Close event</param>
        /// <returns>Returns whether the app can be closed</returns>
        private static bool CanAppShutdown(CancelEventArgs args)
        {
            // Always true, so this command never holds back the composite shutdown command.
            return true;
        }
        #endregion event handlers

        #region properties

        private ILoggerFacade Logger { get; set; }
        private ICommonDialogService CommonDialog { get; set; }
        private IApplicationDialogService ApplicationDialogService { get; set; }
        private IEventAggregator EventAggregator { get; set; }

        public IInstrumentConnectionManager InstrumentConnectionManager { get; set; }
        
        public string AppVersionString
        {
            get
            {
                return _appVersionString ?? (_appVersionString = Assembly.GetExecutingAssembly().GetName().Version.ToString());
            }
        }
        
        /// <summary>
        /// Set only by OnMainViewActivatedEvent and read only by ConnectDisconnectCanExecute, so it
        /// raises no change notification.
        /// </summary>
        private string MainViewId { get; set; }

        private string _mainViewName;
        public string MainViewName
        {
            get { return _mainViewName; }
            // Notifies on every assignment, even when the value is unchanged.
            set { _mainViewName = value; OnPropertyChanged("MainViewName"); }
        }

        /// <summary>
        /// Connected, Downloading and BulkCommandMode all show the same connected text; a
        /// ConnectState value not listed throws, so any new enum member needs a case here, in
        /// ConnectStateColor and in ConnectDisconnectText.
        /// </summary>
        public string ConnectionStateText
        {
            get 
            {
                switch (InstrumentConnectionManager.ConnectState)
                {
                    case ConnectState.Disconnected:
                        return Resources.FSDataDesktop_ViewModels_ShellViewModel_NotConnected;
                    case ConnectState.Connecting:
                        return Resources.FSDataDesktop_ViewModels_ShellViewModel_Connecting;
                    case ConnectState.Disconnecting:
                        return Resources.FSDataDesktop_ViewModels_ShellViewModel_Disconnecting;
                    case ConnectState.Connected:
                    case ConnectState.Downloading:
                    case ConnectState.BulkCommandMode:
                        return Resources.FSDataDesktop_ViewModels_ShellViewModel_Connected;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Mapping: Disconnected is silver, Connecting steel blue, Disconnecting goldenrod, and the
        /// three connected states lime green.
        /// </summary>
        public SolidColorBrush ConnectStateColor
        {
            get
            {
                switch (InstrumentConnectionManager.ConnectState)
                {
                    case ConnectState.Disconnected:
                        return _silverBrush;
                    case ConnectState.Connecting:
                        return _steelBlueBrush;
                    case ConnectState.Disconnecting:
                        return _goldenrodBrush;
                    case ConnectState.Connected:
                    case ConnectState.Downloading:
                    case ConnectState.BulkCommandMode:
                        return _limeGreenBrush;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Only Disconnected shows Connect; every other state, even Connecting, offers Disconnect,
        /// matching what ConnectDisconnectExecute does.
        /// </summary>
        public string ConnectDisconnectText
        {
            get
            {
                switch (InstrumentConnectionManager.ConnectState)
                {
                    case ConnectState.Disconnected:
                        return Resources.FSDataDesktop_ViewModels_ShellViewModel_Connect;
                    case ConnectState.Connecting:
                    case ConnectState.Disconnecting:
                    case ConnectState.Connected:
                    case ConnectState.Downloading:
                    case ConnectState.BulkCommandMode:
                        return Resources.FSDataDesktop_ViewModels_ShellViewModel_Disconnect;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        #endregion properties

        #region event handlers
        
        /// <summary>
        /// The view id is stored before CanExecuteChanged is raised so the re-query in
        /// ConnectDisconnectCanExecute sees the newly activated view; the download command is not
        /// re-queried because it does not depend on the view.
        /// </summary>
        private void OnMainViewActivatedEvent(MainViewActivatedEventPayload payload)
        {
            MainViewId = payload.ViewId;
            MainViewName = payload.ViewName;
            ((DelegateCommand)ConnectDisconnectCommand).RaiseCanExecuteChanged();
        }
        #endregion event handlers
    }
}
