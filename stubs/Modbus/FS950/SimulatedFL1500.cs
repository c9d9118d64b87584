// Replaces the FL1500 flow logger itself (a device, not code of this project): an in-process stand-in
// that the library reaches when the program opens its port. It keeps what is written to it, keeps a
// clock, runs the program sequences the program uses and logs readings for its programmed channels at
// their programmed interval since the last clear, computed from the time.
namespace Modbus.Garlavia.FS950
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using MELMEDORModbus.Simulation;
    using Modbus.Garlavia.AV9000.Diagnostics;
    using Modbus.Garlavia.FS950.AlarmLog;
    using Modbus.Garlavia.FS950.DataLog;
    using Modbus.Garlavia.FS950.Enumerations;
    using Modbus.Garlavia.FS950.EventLog;
    using Modbus.Garlavia.FS950.FileLog;
    using DescriptorType = Modbus.Garlavia.FS950.InstrumentDescriptor.InstrumentDescriptor;
    using Modbus.Garlavia.FS950.SampleLog;
    using Modbus.Garlavia.FS950.Units;
    using ErrorCodes = Modbus.ModbusErrors.ModbusErrorCodes;
    using EventLogType = Modbus.Garlavia.FS950.EventLog.EventLog;
    using FileLogType = Modbus.Garlavia.FS950.FileLog.FileLog;
    using GeneralSettingsType = Modbus.Garlavia.FS950.GeneralSettings.GeneralSettings;
    using MfgSettingsType = Modbus.Garlavia.FS950.MfgSettings.MfgSettings;
    using ProgramSettingsType = Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings;

    public class SimulatedFL1500 : SimulatedDevice
    {
        private const ushort StartParameter = 44835;
        private const ushort RebootParameter = 50132;
        private const int MaximumRecordsPerChannel = 20000;
        private static readonly TimeSpan SequenceDuration = TimeSpan.FromSeconds(2);
        private static readonly TimeSpan RebootDuration = TimeSpan.FromSeconds(5);
        private static readonly TimeSpan DetectionDuration = TimeSpan.FromSeconds(3);

        /// <summary>The sensors wired to ports 1..4.</summary>
        private readonly SensorType[] attachedSensors = { SensorType.FloDar, SensorType.BL9000, SensorType.None, SensorType.None };

        private ProgramSettingsType program;
        private GeneralSettingsType general;
        private MfgSettingsType mfg;
        private DateTime dataClearedUtc;
        private List<EventRecord> events = new List<EventRecord>();
        private List<AlarmRecord> alarms = new List<AlarmRecord>();
        private List<SampleRecord> samples = new List<SampleRecord>();
        private List<FileLogRecord> fileLog = new List<FileLogRecord>();
        private FileLogRecord[] portDiagnostics = new FileLogRecord[4];
        private float firmwareVersion = 2.10f;
        private string firmwareImageName;
        private DateTime bootedUtc;
        private ushort runningSequence;
        private ushort runningParameter;
        private DateTime sequenceDoneUtc;
        private DateTime lastDownloadUtc = DateTime.MinValue;
        private DateTime downloadFromUtc = DateTime.MinValue;

        public SimulatedFL1500()
            : base("SIM1500", "FL1500 (simulated)")
        {
            this.mfg = new MfgSettingsType { ModelType = ModelType.FL1500, SerialNumber = "FL1500-000001" };
            this.FactoryDefaults();
            // The logger has been running for a day when the program first sees it.
            this.bootedUtc = DateTime.UtcNow;
            this.dataClearedUtc = this.Now.AddDays(-1);
            this.AddEvent(EventId.PowerUp, this.dataClearedUtc, 0, 0);
        }

        public override void SetClock(DateTime utc)
        {
            base.SetClock(utc);
            this.AddEvent(EventId.ClockSet, this.Now, 0, 0);
        }

        public DescriptorType ReadDescriptor()
        {
            DateTime now = this.Now;
            bool detecting = DateTime.UtcNow - this.bootedUtc < DetectionDuration;
            var descriptor = new DescriptorType
            {
                SlaveAddress = 0,
                FunctionCode = 0x11,
                Version = 1,
                InstrumentId = InstrumentIdType.FL1500FaradayTrans1,
                SiteId = this.general.SiteId,
                SerialNumber = this.mfg.SerialNumber,
                ApplicationFirmwareVersion = this.firmwareVersion,
                BootFirmwareVersion = 1.00f,
                ProgramTemplateVersion = 1,
                GeneralSettingsVersion = 1,
                DeviceBufferSize = 4096,
                ModemType = ModemType.NotInstalled,
                PowerSupplyVoltage = (float)Signal(ChannelType.PowerSupply, now, this.dataClearedUtc),
                TimeZoneId = this.general.TimeZone,
                PortSensors = detecting ? Enumerable.Repeat(SensorType.Reserved, 4).ToArray() : (SensorType[])this.attachedSensors.Clone(),
            };
            int records = this.LoggedChannels().Sum(c => this.LogTimes(c.Item2, now).Count());
            descriptor.DataLogPercentFull = Math.Min(100f, 100f * records / (MaximumRecordsPerChannel * ProgramSettingsType.LogChannelCount));
            foreach (var channel in this.LoggedChannels())
            {
                descriptor.LastMeasurementTimestamps[channel.Item1] = this.LogTimes(channel.Item2, now).DefaultIfEmpty(DateTime.MinValue).Last();
            }

            return descriptor;
        }

        public void SetFirmwareImageName(string name)
        {
            this.firmwareImageName = name;
        }

        public override byte[] ReadFile(ushort fileNumber)
        {
            DateTime now = this.Now;
            switch ((FileType)fileNumber)
            {
                case FileType.ProgramSettings: return Bytes(this.program);
                case FileType.GeneralSettings: return Bytes(this.general);
                case FileType.MfgSettings: return Bytes(this.mfg);
                case FileType.DataLog: return Bytes(this.BuildDataLog(now));
                case FileType.EventLog: return Bytes(new EventLogType { EventRecords = this.events.ToList() });
                case FileType.AlarmLog: return Bytes(new AlarmLog.AlarmLog { AlarmRecords = this.alarms.ToList() });
                case FileType.SampleLog: return Bytes(new SampleLog.SampleLog { SampleRecords = this.samples.ToList() });
                case FileType.FileLog: return Bytes(new FileLogType { Records = this.fileLog.ToArray() });
                case FileType.Port1DiagnosticData: return this.DiagnosticBytes(0);
                case FileType.Port2DiagnosticData: return this.DiagnosticBytes(1);
                case FileType.Port3DiagnosticData: return this.DiagnosticBytes(2);
                case FileType.Port4DiagnosticData: return this.DiagnosticBytes(3);
                default: return null;
            }
        }

        public override bool WriteFile(ushort fileNumber, byte[] data)
        {
            switch ((FileType)fileNumber)
            {
                case FileType.ProgramSettings:
                    var newProgram = XmlFile.Load<ProgramSettingsType>(new MemoryStream(data));
                    // A change of what is logged starts the data log again.
                    if (XmlFile.ToXml(newProgram.LogChannels) != XmlFile.ToXml(this.program.LogChannels))
                    {
                        this.dataClearedUtc = this.Now;
                    }

                    this.program = newProgram;
                    this.AddEvent(EventId.ProgramSettingsChanged, this.Now, 0, 0);
                    return true;
                case FileType.GeneralSettings:
                    this.general = XmlFile.Load<GeneralSettingsType>(new MemoryStream(data));
                    this.AddEvent(EventId.GeneralSettingsChanged, this.Now, 0, 0);
                    return true;
                case FileType.InstrumentFirmware:
                    // The image carries its version in its name: "..._V1_23.BIN" is version 1.23.
                    var version = Regex.Match(this.firmwareImageName ?? string.Empty, @"_V(\d+)_(\d+)");
                    if (!version.Success)
                    {
                        return false;
                    }

                    this.firmwareVersion = float.Parse(version.Groups[1].Value + "." + version.Groups[2].Value, CultureInfo.InvariantCulture);
                    this.AddEvent(EventId.FirmwareUpdated, this.Now, (int)(this.firmwareVersion * 100), 0);
                    this.Reboot(RebootDuration);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Starts a sequence (any parameter but 0) or asks for its status (0). A running sequence answers
        /// 2 until it is done, then 1; a sequence for a port with no sensor, or a purge (0x8018) for a port without a
        /// BL9000, answers 3.
        /// </summary>
        public override ErrorCodes RunProgramSequence(ushort code, ushort parameter, out ushort result)
        {
            result = 1;
            switch (code)
            {
                case 0x8000:
                    // File transfer mode: all data (0), or the data logged since the last download (1).
                    this.downloadFromUtc = parameter == 1 ? this.lastDownloadUtc : DateTime.MinValue;
                    this.lastDownloadUtc = this.Now;
                    return ErrorCodes.NOERROR;
                case 0x8009:
                    if (parameter != RebootParameter)
                    {
                        result = 0;
                        return ErrorCodes.NOERROR;
                    }

                    this.AddEvent(EventId.Reboot, this.Now, 0, 0);
                    this.Reboot(RebootDuration);
                    return ErrorCodes.BADRESPLEN;
                case 0x8001:
                case 0x8002:
                case 0x8005:
                case 0x8006:
                case 0x8008:
                case 0x800F:
                    if (parameter != 0 && parameter != StartParameter)
                    {
                        result = 0;
                        return ErrorCodes.NOERROR;
                    }

                    result = this.Sequence(code, parameter);
                    return ErrorCodes.NOERROR;
                case 0x800A:
                case 0x8017:
                case 0x8018:
                case 0x8019:
                case 0x801A:
                    result = this.Sequence(code, parameter);
                    return ErrorCodes.NOERROR;
                default:
                    result = 0;
                    return ErrorCodes.ILLEGALFUNCTION;
            }
        }

        /// <summary>Registers 40004.. hold the last reading of each log channel as a float (two registers).</summary>
        public override ushort[] ReadHoldingRegisters(ushort start, ushort count)
        {
            if (start != 40004 || count > ProgramSettingsType.LogChannelCount * 2)
            {
                return null;
            }

            DateTime now = this.Now;
            var words = new ushort[count];
            foreach (var channel in this.LoggedChannels().Where(c => c.Item1 * 2 + 1 < count))
            {
                DateTime last = this.LogTimes(channel.Item2, now).DefaultIfEmpty(now).Last();
                ushort high, low;
                ModbusMaster.FloatToWords((float)Signal(channel.Item2.LogChannelParameter, last, this.dataClearedUtc), out high, out low);
                words[channel.Item1 * 2] = high;
                words[channel.Item1 * 2 + 1] = low;
            }

            return words;
        }

        protected override void OnRebooted()
        {
            this.bootedUtc = DateTime.UtcNow + RebootDuration;
            this.runningSequence = 0;
            this.AddEvent(EventId.PowerUp, this.Now + RebootDuration, 0, 0);
        }

        private static byte[] Bytes(object value)
        {
            var stream = new MemoryStream();
            XmlFile.Save(value, stream);
            return stream.ToArray();
        }

        /// <summary>
        /// The reading of a parameter at a time: a daily cycle of level and velocity in a 3 ft wide
        /// channel, flow from the two, volume as the flow accumulated since the last clear.
        /// Values are in the parameter's base unit (FS950DataParamTypes.GetBaseUnit): level in inches,
        /// velocity in ft/s, flow in US gpm, temperature in degrees C, volume in cubic feet, supply in volts.
        /// </summary>
        private static double Signal(ChannelType parameter, DateTime utc, DateTime clearedUtc)
        {
            double day = (utc - new DateTime(2000, 1, 1)).TotalDays;
            double level = 0.8 + 0.3 * Math.Sin(2 * Math.PI * day) + 0.05 * Math.Sin(2 * Math.PI * day * 7);
            double velocity = 1.5 + 0.5 * Math.Sin(2 * Math.PI * (day - 0.05));
            double flow = 3.0 * level * velocity;
            switch (FS950DataParamTypes.QuantityOf(parameter))
            {
                case Quantity.Length: return FS950DataParamTypes.NamesOf(parameter).Any(n => n.ToLowerInvariant().Contains("rain")) ? 0 : level * 12;
                case Quantity.Velocity: return velocity;
                case Quantity.Flow: return UnitConverter.Convert((float)flow, UnitType.Cfs, UnitType.Gpm);
                case Quantity.Temperature: return UnitConverter.Convert((float)(60 + 5 * Math.Sin(2 * Math.PI * (day - 0.25))), UnitType.Degf, UnitType.Degc);
                case Quantity.Volume: return 3.0 * 0.8 * 1.5 * (utc - clearedUtc).TotalSeconds;
            }

            return parameter == ChannelType.PowerSupply || parameter == ChannelType.Battery
                       ? 12.6 - 0.01 * (utc - clearedUtc).TotalDays
                       : 0;
        }

        private static int IntervalMinutes(LoggingIntervalType interval)
        {
            if (interval == LoggingIntervalType.FifteenMinutes)
            {
                return 15;
            }

            var digits = Regex.Match(interval.ToString(), @"\d+");
            return digits.Success ? int.Parse(digits.Value, CultureInfo.InvariantCulture) : 15;
        }

        /// <summary>The programmed log channels with their numbers.</summary>
        private IEnumerable<Tuple<int, ProgramSettings.LogChannel>> LoggedChannels()
        {
            return this.program.LogChannels
                .Select((c, i) => Tuple.Create(i, c))
                .Where(c => c.Item2 != null && c.Item2.LogChannelParameter != ChannelType.ChannelOff && c.Item2.LogChannelSource != ChannelSourceType.NotInstalled);
        }

        /// <summary>The times a channel logged at: every interval from the last clear to now, on the clock's interval boundaries.</summary>
        private IEnumerable<DateTime> LogTimes(ProgramSettings.LogChannel channel, DateTime now)
        {
            long step = TimeSpan.FromMinutes(IntervalMinutes(channel.LogChannelPrimaryInterval)).Ticks;
            long first = (this.dataClearedUtc.Ticks / step + 1) * step;
            long last = now.Ticks / step * step;
            first = Math.Max(first, last - (MaximumRecordsPerChannel - 1) * step);
            for (long t = first; t <= last; t += step)
            {
                yield return new DateTime(t, DateTimeKind.Utc);
            }
        }

        private DataLog.DataLog BuildDataLog(DateTime now)
        {
            var log = new DataLog.DataLog();
            foreach (var channel in this.LoggedChannels())
            {
                var parameter = channel.Item2.LogChannelParameter;
                log.Channels.Add(new DataChannel
                {
                    LogChannel = channel.Item1,
                    ChannelSource = channel.Item2.LogChannelSource,
                    ChannelParameter = parameter,
                    DataRecords = this.LogTimes(channel.Item2, now)
                        .Where(t => t > this.downloadFromUtc)
                        .Select(t => new DataRecord { RecordTime = t, DataValue = Math.Round(Signal(parameter, t, this.dataClearedUtc), 4) })
                        .ToList(),
                });
            }

            return log;
        }

        private byte[] DiagnosticBytes(int port)
        {
            return this.portDiagnostics[port] == null ? null : Bytes(this.portDiagnostics[port]);
        }

        private ushort Sequence(ushort code, ushort parameter)
        {
            DateTime now = DateTime.UtcNow;
            if (parameter != 0)
            {
                int port = (parameter & 0xFF) - 1;
                bool portSequence = code == 0x800A || code == 0x8017 || code == 0x8018 || code == 0x8019 || code == 0x801A;
                if (portSequence && (port < 0 || port > 3 || this.attachedSensors[port] == SensorType.None ||
                                     (code == 0x8018 && this.attachedSensors[port] != SensorType.BL9000)))
                {
                    return 3;
                }

                this.runningSequence = code;
                this.runningParameter = parameter;
                this.sequenceDoneUtc = now + SequenceDuration;
                return 2;
            }

            if (this.runningSequence != code)
            {
                return 0;
            }

            if (now < this.sequenceDoneUtc)
            {
                return 2;
            }

            this.runningSequence = 0;
            this.Complete(code, this.runningParameter);
            return 1;
        }

        private void Complete(ushort code, ushort parameter)
        {
            DateTime now = this.Now;
            switch (code)
            {
                case 0x8001:
                    this.FactoryDefaults();
                    this.dataClearedUtc = now;
                    this.events.Clear();
                    this.alarms.Clear();
                    this.samples.Clear();
                    this.fileLog.Clear();
                    this.AddEvent(EventId.FactoryDefaults, now, 0, 0);
                    break;
                case 0x8002:
                    this.dataClearedUtc = now;
                    this.AddEvent(EventId.DataCleared, now, code, 0);
                    break;
                case 0x8005:
                    this.samples.Clear();
                    this.AddEvent(EventId.DataCleared, now, code, 0);
                    break;
                case 0x8006:
                    this.events.Clear();
                    this.AddEvent(EventId.DataCleared, now, code, 0);
                    break;
                case 0x8008:
                    this.fileLog.Clear();
                    this.AddEvent(EventId.DataCleared, now, code, 0);
                    break;
                case 0x800F:
                    this.alarms.Clear();
                    this.AddEvent(EventId.DataCleared, now, code, 0);
                    break;
                case 0x800A:
                case 0x8018:
                case 0x8019:
                    int port = (parameter & 0xFF) - 1;
                    var record = this.Diagnose(port, now, (parameter >> 8) == 2);
                    this.portDiagnostics[port] = record;
                    this.fileLog.Add(record);
                    break;
            }
        }

        /// <summary>A diagnostic reading of the sensor on a port, from the same readings the data log holds.</summary>
        private FileLogRecord Diagnose(int port, DateTime now, bool raw)
        {
            double level = Signal(ChannelType.Level, now, this.dataClearedUtc);
            double velocity = Signal(ChannelType.Velocity, now, this.dataClearedUtc);
            double temperature = Signal(ChannelType.Temperature, now, this.dataClearedUtc);
            var settings = this.program.FloDarSettings[port];
            RecordBody body;
            FileLogRecordType type;
            switch (this.attachedSensors[port])
            {
                case SensorType.FloDar:
                    // The FFT peaks at the bin of the surface velocity, 0.05 ft/s a bin.
                    var fft = Enumerable.Range(0, 64)
                        .Select(i => (ushort)(60000 * Math.Exp(-Math.Pow(i - velocity / 0.05, 2) / 8))).ToArray();
                    double sensorHeight = settings.SensorHeight > 0 ? settings.SensorHeight : 36.0;
                    body = new FloDarRecordBody
                    {
                        ApplicationFirmwareVersion = 1.20f,
                        BootFirmwareVersion = 1.00f,
                        CalibrationTime = this.dataClearedUtc,
                        Distance = (float)(sensorHeight - level),
                        MinimumDistance = (float)(sensorHeight - level - 0.01),
                        MaximumDistance = (float)(sensorHeight - level + 0.01),
                        NumberOfDistanceReadings = 10,
                        SurfaceVelocity = (sbyte)Math.Round(velocity * 10),
                        Nos = 20f,
                        Pmr = 15f,
                        FFTLowIndex = 0,
                        FFTHighIndex = fft.Length - 1,
                        FftData = fft,
                    };
                    type = FileLogRecordType.FloDar;
                    break;
                case SensorType.Av9000:
                    var spectrum = new Spectrum
                    {
                        Data = Enumerable.Range(0, 64).Select(i => (ulong)(60000 * Math.Exp(-Math.Pow(i - 32 - velocity / 0.05, 2) / 8))).ToArray(),
                        WordWidth = eWordWidth.PS16BIT,
                        Zero_Bin = 32,
                        Bin_Hz = 10,
                        Bin_Fps = 0.05,
                        dB_fs = -96,
                        dB_For_Zero = -120,
                    };
                    var file = new DiagnosticFile();
                    file.Spectra.Add(spectrum);
                    body = new Av9000RecordBody { FirmwareVersion = 1.0f, RawLevel = (float)level, RawVelocity = (float)velocity, Bins = 64, DiagFile = file };
                    type = FileLogRecordType.Flo;
                    break;
                default:
                    body = new FloTote3RecordBody { FirmwareVersion = 1.0f, RawLevel = (float)level, PointVelocity = (float)velocity };
                    type = FileLogRecordType.Tote3;
                    break;
            }

            body.SerialNumber = string.Format(CultureInfo.InvariantCulture, "S{0}-{1:D6}", port + 1, 4711);
            body.Level = (float)level;
            body.Velocity = (float)(raw ? velocity : velocity * (settings.SiteMultiplier > 0 ? settings.SiteMultiplier : 1));
            body.Flow = UnitConverter.Convert((float)(3.0 * level / 12 * body.Velocity), UnitType.Cfs, UnitType.Gpm);
            body.Temperature = (float)temperature;
            return new FileLogRecord { RecordType = type, DataSource = ChannelSourceType.Port1 + port, RecordTime = now, RecordBody = body };
        }

        private void FactoryDefaults()
        {
            this.general = new GeneralSettingsType { SiteId = "FL1500SIM", Location = "Simulated logger", TimeZone = TimeZoneType.GMT };
            this.program = new ProgramSettingsType
            {
                Port1SensorType = SensorType.FloDar,
                Port2SensorType = SensorType.BL9000,
                LevelUnit = UnitType.Ft,
                VelocityUnit = UnitType.Fps,
                FlowUnit = UnitType.Cfs,
                TemperatureUnit = UnitType.Degf,
            };
            // The bubbler keeps its sensor in the port's US9000 settings, one of the two the purge dialog lists.
            this.program.Us9000Settings[1].SensorType = Us9000SensorType.Q45;
            this.Program(0, ChannelType.Level, ChannelSourceType.Port1, UnitType.Ft);
            this.Program(1, ChannelType.Velocity, ChannelSourceType.Port1, UnitType.Fps);
            this.Program(2, ChannelType.Flow, ChannelSourceType.Port1, UnitType.Cfs);
            this.Program(3, ChannelType.Temperature, ChannelSourceType.Port1, UnitType.Degf);
            // The logger's own channels have the source of port 0 (None), as the program writes them.
            this.Program(4, ChannelType.PowerSupply, ChannelSourceType.None, UnitType.None);
        }

        private void Program(int index, ChannelType parameter, ChannelSourceType source, UnitType unit)
        {
            var channel = this.program.LogChannels[index];
            channel.LogChannelParameter = parameter;
            channel.LogChannelSource = source;
            channel.LogChannelSensor = source == ChannelSourceType.Port1 ? SensorType.FloDar : SensorType.SINGLE_AI_MODULE;
            channel.LogChannelPrimaryInterval = LoggingIntervalType.Minute15;
            channel.LogChannelSecondaryInterval = LoggingIntervalType.Minute5;
            channel.Unit = unit;
        }

        private void AddEvent(EventId id, DateTime utc, int parameter1, int parameter2)
        {
            this.events.Add(new EventRecord
            {
                RecordTime = utc,
                EventId = (short)id,
                Parameter1 = parameter1,
                Parameter2 = parameter2,
                Crc = RecordCrc.Of(utc, (double)id),
            });
        }
    }
}
