using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Garlavia.Melmedor.FL900.Communications;
using Garlavia.Melmedor.FL900.Dialogs.ConnectDialog;
using Garlavia.Melmedor.FL900.DownloadData;
using Garlavia.Melmedor.Infrastructure.Drivers;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using IODevice;
using Microsoft.Practices.ServiceLocation;
using Modbus;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.RPTemplate;
using Modbus.Garlavia.NBL.SiteFile;
using Xunit;

namespace FSDataDesktop.Tests.FL900
{
    /// <summary>
    /// Module 006 joined into the program's container as the Bootstrapper's DirectoryCatalog("Modules") joins it;
    /// the instrument resolved by the driver's contract as InstrumentConnectionManager.SelectedDriver resolves it
    /// (a driver entry, IDriverInformation, carries a PresentationFramework Image, which Mono cannot load), and the
    /// connect dialog's FL900 settings set on the simulated logger's port. FL900Connection passes the library's
    /// transfer progress and port-list changes to its dispatcher with Dispatcher.Invoke(Action), which Mono's
    /// WindowsBase lacks (the handlers fail to compile there): those two library events are left without a handler.
    /// </summary>
    internal static class FL900Fixture
    {
        private static bool _joined;

        public static IFL900Connection Instrument
        {
            get
            {
                if (!_joined)
                {
                    ((AggregateCatalog)Program.Container.Catalog).Catalogs.Add(Program.Catalog(typeof(FL900Connection).Assembly));
                    _joined = true;
                    var instrument = ServiceLocator.Current.GetInstance<IInstrument>(FL900Connection.InstrumentType);
                    var serial = typeof(FL900Connection).GetField("_modbusSerial", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(instrument);
                    typeof(ModbusMaster).GetField("OnXferProgressEvent", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(((TNBLModbusSerial)serial).NBLModbus, null);
                    typeof(IOSerial.TIOSerial).GetField("OnPortListChangedEvent", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(serial, null);
                }

                return (IFL900Connection)ServiceLocator.Current.GetInstance<IInstrument>(FL900Connection.InstrumentType);
            }
        }

        /// <summary>Sets the port as the connect dialog does, and connects when not connected.</summary>
        public static IFL900Connection Connect()
        {
            var instrument = Instrument;
            if (instrument.ConnectState == ConnectState.Disconnected)
            {
                // Closing the connect dialog disposes its settings view model, which saves the choices.
                using (var settings = new ConnectFL900DialogViewModel())
                {
                    settings.SelectedPort = settings.AvailablePorts.Single(p => p.PortName == "SIM900");
                    settings.SelectedProtocol = settings.ProtocolList.Single(p => p.ModbusProtocol == eCommProtocol.Modbus_RTU);
                    settings.SelectedBaudRate = settings.BaudRateList.Last();
                    settings.SelectedParity = settings.ParityList.First();
                    Assert.True(settings.CanConnect());
                }

                instrument.Connect();
            }

            return instrument;
        }

        /// <summary>
        /// Programs the site and a level reading each minute on port 3, starting at the given time, and sets the
        /// logger's clock ten minutes on: the logger then holds ten readings, in the given unit.
        /// </summary>
        public static void LogTenMinutes(IFL900Connection instrument, string siteId, DateTime start, TNBLUnits.eNBLUnitID unit = TNBLUnits.eNBLUnitID.kNBL_UnitIDnone)
        {
            var template = instrument.ReadProgramTemplate();
            template.SiteID = siteId;
            template.LogChannels[0] = new TLogChannel();
            instrument.WriteProgramSettings(template, null, string.Empty);
            // A new logging program starts a new data log.
            template.LogChannels[0] = new TLogChannel { DataSource = TNBLDataSource.eDataSourceID.srcPort3, SensorType = TNBLSensorTypes.eSensorTypeID.AV9000, ParameterType = TNBLDataParamTypes.eDataParamID.Level, Unit = unit, PrimaryInterval = eLoggingInterval.eLOGINT_1MIN };
            instrument.WriteProgramSettings(template, start, string.Empty);
            instrument.WriteProgramSettings(template, start.AddMinutes(10), string.Empty);
        }

        /// <summary>Runs a handler's Start as the dialogs do (a synchronization context to report back to) and waits for its end.</summary>
        public static void Run(Action start, ManualResetEventSlim done)
        {
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            try
            {
                start();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }

            Assert.True(done.Wait(TimeSpan.FromMinutes(4)), "timed out");
        }

        /// <summary>
        /// Downloads through the download handler as the download dialog's DownloadCommand starts it (with the
        /// exported last-download CRCs), writes the .fl9 site file from its data as the dialog's SaveDownloadedData
        /// writes it, and opens it as the "fl9" loader opens it. The dialog view model and the loader cannot run
        /// under Mono (PropertyChangedEventManager.AddListener is not implemented in Mono's WindowsBase; both use
        /// converters that are PresentationFramework IValueConverters).
        /// </summary>
        public static TNBLSiteData Download(IFL900Connection instrument, DownloadType downloadType)
        {
            var handler = new DownloadDataHandler();
            var done = new ManualResetEventSlim();
            DownloadSuccessEventArgs result = null;
            Exception error = null;
            handler.DownloadSuccess += (s, a) => { result = a; done.Set(); };
            handler.DownloadFailed += (s, a) => { error = a.DownloadException; done.Set(); };
            Run(() => handler.Start(instrument, ServiceLocator.Current.GetInstance<ILastDownloadCrcs>(), downloadType), done);
            Assert.Null(error);
            Assert.Equal(ConnectState.Connected, instrument.ConnectState);

            var writer = new TSiteFileWriter
            {
                InstrumentDescriptorBytes = result.Data[DownloadTaskType.DownloadInstrumentDescriptor],
                ProgramTemplateBytes = result.Data[DownloadTaskType.DownloadProgramSettings],
                DataLogBytes = result.Data[DownloadTaskType.DownloadDataLog],
                EventLogBytes = result.Data[DownloadTaskType.DownloadEventLog],
                FileLogBytes = result.Data[DownloadTaskType.DownloadSensorDiagnostics],
                AlarmLogBytes = result.Data[DownloadTaskType.DownloadAlarmLog],
                SampleLogBytes = result.Data[DownloadTaskType.DownloadSampleLog]
            };
            var file = Path.Combine(Program.Home, "download.fl9");
            Directory.CreateDirectory(Program.Home);
            Assert.Equal(TSiteFileWriter.eFileSaveResult.Success, writer.SaveToFile(file));
            var site = new TNBLSiteData();
            site.LoadFromSiteFile(file);
            return site;
        }
    }
}
