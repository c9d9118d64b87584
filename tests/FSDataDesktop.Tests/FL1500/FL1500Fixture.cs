using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Threading;
using Garlavia.Melmedor.FS950.Communications;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.Communications.Progress;
using Garlavia.Melmedor.FS950.Dialogs.ConnectDialog;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure.Communications;
using Garlavia.Melmedor.Infrastructure.Drivers;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using MELMEDORModbus.Simulation;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.FS950;
using GeneralSettings = Modbus.Garlavia.FS950.GeneralSettings.GeneralSettings;
using ProgramSettings = Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings;

namespace FSDataDesktop.Tests.FL1500
{
    /// <summary>
    /// Module 003 joined into the program's container as the Bootstrapper's DirectoryCatalog("Modules") joins it,
    /// on a UI thread that pumps its dispatcher (FS950Connection posts its state there and must be made there);
    /// the instrument resolved by the driver's contract as InstrumentConnectionManager.SelectedDriver resolves it
    /// (IDriverInformation names a PresentationFramework Image, and Mono's PropertyChangedEventManager.AddListener,
    /// which the manager calls, is not implemented), and the connect dialog's port set to the simulated logger's.
    /// </summary>
    internal static class FL1500Fixture
    {
        private static Dispatcher _ui;
        private static IServiceLocator _locator;

        public static SimulatedFL1500 Logger
        {
            get { return (SimulatedFL1500)SimulatedPorts.Find("SIM1500"); }
        }

        /// <summary>The instrument as InstrumentConnectionManager.SelectedDriver resolves it by the driver's contract.</summary>
        public static IFS950Connection Connection
        {
            get
            {
                IInstrument instrument = null;
                Ui(() => instrument = ServiceLocator.Current.GetInstance<IInstrument>(FS950Connection.InstrumentType));
                return (IFS950Connection)instrument;
            }
        }

        /// <summary>Runs the action on the UI thread (posted: Mono's Dispatcher.Invoke from another thread never returns).</summary>
        public static void Ui(Action action)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            Dispatcher().BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                {
                    try { action(); }
                    catch (Exception ex) { error = ex; }
                    done.Set();
                }));
            if (!done.Wait(TimeSpan.FromMinutes(3))) throw new TimeoutException();
            if (error != null) throw new AggregateException(error);
        }

        /// <summary>Starts a queued job on the UI thread, as the view models do, and waits for its completion.</summary>
        public static T Run<T>(Action<CompletionStatus<T>> job)
        {
            T result = default(T);
            var done = new ManualResetEventSlim();
            Ui(() => job(new CompletionStatus<T>(r => { result = r; done.Set(); })));
            if (!done.Wait(TimeSpan.FromMinutes(3))) throw new TimeoutException();
            Ui(() => { });
            return result;
        }

        /// <summary>
        /// The readings the logger takes from one time to another, downloaded: its measurement data cleared at the
        /// first time, its clock set to the second, and the whole data log downloaded.
        /// </summary>
        public static DownloadDataPayload DownloadLoggedBetween(DateTime start, DateTime end)
        {
            var connection = Connect();
            Logger.SetClock(start);
            Xunit.Assert.Null(Run<ClearDataPayload>(done => connection.ClearData(Garlavia.Melmedor.FS950.ClearData.ClearDataType.MeasurementData, done)).Exception);
            Logger.SetClock(end);
            return Download(Garlavia.Melmedor.FS950.DownloadData.DownloadType.DownloadAll);
        }

        /// <summary>Downloads the data log as the download dialog starts it, with a progress made on the UI thread.</summary>
        public static DownloadDataPayload Download(Garlavia.Melmedor.FS950.DownloadData.DownloadType type)
        {
            var connection = Connect();
            Garlavia.Melmedor.Infrastructure.Communications.IProgress<FileTransferProgress> progress = null;
            Ui(() => progress = new Garlavia.Melmedor.Infrastructure.Communications.Progress<FileTransferProgress>(p => { }));
            return Run<DownloadDataPayload>(done => connection.DownloadData(type, done, progress));
        }

        /// <summary>
        /// Sets the port as the connect dialog does and connects as InstrumentConnectionManager.Connect does (off the
        /// UI thread, waiting while Connecting), when not connected.
        /// </summary>
        public static IFS950Connection Connect()
        {
            var connection = Connection;
            if (connection.ConnectState == ConnectState.Disconnected)
            {
                Until(() => connection.AvailablePorts.Any(p => p.PortName == Logger.PortName));
                Ui(() =>
                    {
                        var settings = new ConnectFS950DialogViewModel();
                        settings.SelectedPort = settings.AvailablePorts.Single(p => p.PortName == Logger.PortName);
                    });
                connection.Connect();
                Until(() => connection.ConnectState != ConnectState.Connecting);
            }

            return connection;
        }

        /// <summary>
        /// Reads the program and general settings from the logger, changes them and writes them back as the program
        /// dialog's write does (WriteProgramSettingsToInstrument). The program passes its ProgrammingData, which does
        /// not construct under Mono (its constructor calls PropertyChangedEventManager.AddListener), so the write
        /// gets the settings through IProgrammingData (ReadProgram).
        /// </summary>
        public static FS950ConnectionPayloadBase WriteProgram(Action<ProgramSettings, GeneralSettings> change)
        {
            var data = ReadProgram();
            change(data.ProgramSettings, data.GeneralSettings);
            return WriteProgram(data);
        }

        /// <summary>Writes the program settings to the logger as the program dialog's write does.</summary>
        public static FS950ConnectionPayloadBase WriteProgram(IProgrammingData data)
        {
            var connection = Connection;
            return Run<FS950ConnectionPayloadBase>(done => connection.WriteProgramSettingsToInstrument(data, done));
        }

        /// <summary>
        /// The program and general settings read from the logger, as IProgrammingData: those read, the module's
        /// TotalizerSettings and digital input and output settings over the program, an active system alarm list
        /// (empty until a test adds to it).
        /// </summary>
        public static IProgrammingData ReadProgram()
        {
            var connection = Connect();
            var program = (ProgramSettings)Run<ReadProgramTemplatePayload>(done => connection.ReadProgramTemplate(done)).InstProgramSettings;
            var general = (GeneralSettings)Run<ReadGeneralSettingsPayload>(done => connection.ReadGeneralSettings(done)).GeneralProgramSettings;
            return (IProgrammingData)new ProgrammingDataProxy(program, general).GetTransparentProxy();
        }

        /// <summary>Waits for a condition the UI thread sees, as the shell waits for the connection's posts.</summary>
        public static void Until(Func<bool> condition)
        {
            var end = DateTime.UtcNow.AddMinutes(3);
            bool met = false;
            while (!met && DateTime.UtcNow < end)
            {
                Ui(() => met = condition());
                if (!met) Thread.Sleep(50);
            }

            if (!met) throw new TimeoutException();
        }

        private static Dispatcher Dispatcher()
        {
            if (_ui == null)
            {
                var container = Program.Container;
                ((AggregateCatalog)container.Catalog).Catalogs.Add(Program.Catalog(typeof(FS950Connection).Assembly));
                var mef = ServiceLocator.Current;
                _locator = new Locator(mef);
                var ready = new ManualResetEventSlim();
                var thread = new Thread(() =>
                    {
                        _ui = System.Windows.Threading.Dispatcher.CurrentDispatcher;
                        SynchronizationContext.SetSynchronizationContext(new UiContext());
                        ready.Set();
                        System.Windows.Threading.Dispatcher.Run();
                    });
                thread.IsBackground = true;
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                ready.Wait();
            }

            ServiceLocator.SetLocatorProvider(() => _locator);
            return _ui;
        }

        /// <summary>The UI thread's context, posting to its dispatcher (Mono's DispatcherSynchronizationContext is not implemented).</summary>
        private class UiContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) { _ui.BeginInvoke(DispatcherPriority.Normal, d, state); }
        }

        /// <summary>
        /// IProgrammingData over settings read from the logger (the sampler pacing source set into and read from the
        /// program, as ProgrammingData does); ports 0-4 without a sensor, as SensorPortManager.LoadSettings stops
        /// under Mono in its channels; other members give their type's default.
        /// </summary>
        private class ProgrammingDataProxy : Defaults
        {
            private readonly ProgramSettings _program;
            private readonly GeneralSettings _general;
            private readonly ObservableCollection<ActiveSystemAlarm> _alarms = new ObservableCollection<ActiveSystemAlarm>();
            private readonly SensorPortManager[] _ports = Enumerable.Range(0, 5).Select(port => new SensorPortManager(port, null)).ToArray();

            public ProgrammingDataProxy(ProgramSettings program, GeneralSettings general)
                : base(typeof(IProgrammingData))
            {
                _program = program;
                _general = general;
            }

            protected override object Answer(IMethodCallMessage call)
            {
                var result = base.Answer(call);
                switch (call.MethodName)
                {
                    case "get_ProgramSettings": result = _program; break;
                    case "get_GeneralSettings": result = _general; break;
                    case "get_SiteId": result = _general.SiteId; break;
                    case "get_TotalizerSettings": result = new TotalizerSettings(_program); break;
                    case "get_DigitalInputSettings": result = new DigitalInputSettings(_program); break;
                    case "get_DigitalOutputSettings": result = new DigitalOutputSettings(_program); break;
                    case "get_ActiveSystemAlarms": result = _alarms; break;
                    case "set_SamplerPacingFlowSource": _program.FlowPaceSource = (Modbus.Garlavia.FS950.Enumerations.FlowSourceType)call.Args[0]; break;
                    case "get_SamplerPacingFlowSource": result = _program.FlowPaceSource; break;
                    case "get_AnalogInputSettings": result = new AnalogInputSettings(_program); break;
                    case "get_Port0Sensor": case "get_Port1Sensor": case "get_Port2Sensor": case "get_Port3Sensor": case "get_Port4Sensor": result = _ports[call.MethodName[8] - '0']; break;
                }

                return result;
            }
        }

        /// <summary>An interface whose members give their type's default.</summary>
        internal class Defaults : RealProxy
        {
            public Defaults(Type type) : base(type) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                return new ReturnMessage(Answer(call), null, 0, call.LogicalCallContext, call);
            }

            /// <summary>What the member called gives: its return type's default.</summary>
            protected virtual object Answer(IMethodCallMessage call)
            {
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            }
        }

        /// <summary>
        /// The MEF service locator, less the dialog service: no class implementing ICommonDialogService (nor a proxy
        /// of it) loads under Mono, its signatures name PresentationFramework types. No test takes a path that shows a message.
        /// </summary>
        private class Locator : IServiceLocator
        {
            private readonly IServiceLocator _mef;

            public Locator(IServiceLocator mef) { _mef = mef; }

            public object GetInstance(Type serviceType) { return GetInstance(serviceType, null); }

            public object GetInstance(Type serviceType, string key)
            {
                return serviceType == typeof(ICommonDialogService) ? null : _mef.GetInstance(serviceType, key);
            }

            public TService GetInstance<TService>() { return (TService)GetInstance(typeof(TService), null); }

            public TService GetInstance<TService>(string key) { return (TService)GetInstance(typeof(TService), key); }
        }
    }
}
