// Replaces the FL900 flow logger that the maker's instrument library MELMEDORModbus talks to: an in-process
// simulated logger on the port "SIM900" (listed as "FL-9XX (simulated)"). It answers the custom slave id request
// as an FL900 with four known sensors and a GPRS modem, keeps the program template, the server verification code
// and the clock as written, serves its files, runs the NBLProgramSequenceCodes, and logs readings for the
// programmed channels at their programmed intervals, computed from its clock.
namespace Modbus.Garlavia.NBL
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using MELMEDORModbus.Simulation;
    using Modbus.Garlavia.NBL.AlarmLog;
    using Modbus.Garlavia.NBL.DataLog;
    using Modbus.Garlavia.NBL.EventLog;
    using Modbus.Garlavia.NBL.FileLog;
    using Modbus.Garlavia.NBL.ModemDiagnostics;
    using Modbus.Garlavia.NBL.RPTemplate;
    using Modbus.Garlavia.NBL.SampleLog;

    public class SimulatedFL900 : SimulatedDevice
    {
        /// <summary>Readings the data log holds per channel; older ones are overwritten (MemoryMode Wrap) or logging stops.</summary>
        private const int LogCapacity = 20000;

        private static readonly TimeSpan SequenceTime = TimeSpan.FromSeconds(1);

        private static readonly TNBLSensorTypes.eSensorTypeID[] PortSensors =
        {
            TNBLSensorTypes.eSensorTypeID.FloDar,
            TNBLSensorTypes.eSensorTypeID.FloTote3,
            TNBLSensorTypes.eSensorTypeID.AV9000,
            TNBLSensorTypes.eSensorTypeID.US9000,
        };

        private readonly Dictionary<ushort, DateTime> sequenceStarts = new Dictionary<ushort, DateTime>();
        private readonly TEventLog eventLog = new TEventLog();
        private readonly TAlarmLog alarmLog = new TAlarmLog();
        private readonly TSampleLog sampleLog = new TSampleLog();
        private readonly TFileLog fileLog = new TFileLog();
        private readonly List<ModemCaptureRecord> capture = new List<ModemCaptureRecord>();
        private TProgramTemplate template = new TProgramTemplate();
        private DateTime loggingStart;
        private DateTime callStart = DateTime.MinValue;
        private bool callEnded = true;
        private DateTime diagnosticModeEnd;
        private int pendingQueryPort;
        private float firmwareVersion = 1.0f;

        public SimulatedFL900()
            : base("SIM900", "FL-9XX (simulated)")
        {
            this.ServerVerificationCode = string.Empty;
            this.loggingStart = this.Now;
            this.AddEvent(1, "Power up", string.Empty);
        }

        public string ServerVerificationCode { get; set; }

        public override void SetClock(DateTime utc)
        {
            // The data log runs on the logger's clock: set forward, it holds the readings up to the new time.
            var old = this.Now;
            base.SetClock(utc);
            this.AddEvent(2, "Clock set", old.ToString("o"));
        }

        /// <summary>The instrument descriptor as the logger sends it.</summary>
        public byte[] ReadCustomSlaveID()
        {
            var now = this.Now;
            var id = new NBLCustomSlaveID
            {
                SlaveAddress = this.template.ModbusAddress,
                FunctionCode = 0x11,
                ResponseFormatVersion = 1,
                ManufactureID = 1,
                InstrumentID = (ushort)NBLRegisters.SlaveDevices.FL900,
                ModelType = eModelType.mtFL904,
                AppFirmwareVersion = this.firmwareVersion,
                BootFirmwareVersion = 1.0f,
                ProgramTemplateVersion = TProgramTemplate.CurrentVersion,
                DeviceBufferSize = 1024,
                DeviceMaxResponseTime = 1000,
                SerialNumber = "SIM900-0001",
                SiteID = this.template.SiteID,
                ServerVerificationCode = this.ServerVerificationCode,
                TimeZoneID = (short)this.template.TimeZoneID,
                ModemType = eModemType.GPRS,
                NetworkSignalQuality = (byte)this.SignalQuality(now),
                NetworkSignalStrength = (sbyte)(-113 + (2 * this.SignalQuality(now))),
                RainSupported = true,
                PowerSupplyVoltage = (float)Math.Round(12.6 - (0.2 * Wave(now, 86400, 0)), 2),
                PctDataLogUsed = (float)Math.Round(100.0 * this.template.LogChannels.Select(c => this.LogCount(c, now)).Max() / LogCapacity, 2),
            };
            for (int port = 1; port <= 4; port++)
            {
                id.SetSensorType(port, PortSensors[port - 1]);
            }

            for (int i = 0; i < NBLCustomSlaveID.kNumberOfDataChannels; i++)
            {
                var time = this.LastLogTime(this.template.GetLogChannel(i), now);
                id.RealtimeTimestamps[i] = time.HasValue ? (uint)(time.Value - NBLCustomSlaveID.Year2000).TotalSeconds : 0;
            }

            return id.ToBytes();
        }

        public override byte[] ReadFile(ushort fileNumber)
        {
            var now = this.Now;
            switch (fileNumber)
            {
                case NBLFileID.ProgramTemplate:
                    var stream = new MemoryStream();
                    this.template.SaveToStream(stream);
                    return stream.ToArray();
                case NBLFileID.InstrumentDescriptor:
                    return this.ReadCustomSlaveID();
                case NBLFileID.DataLog:
                    return this.BuildDataLog(now).ToBytes();
                case NBLFileID.EventLog:
                    return this.eventLog.ToBytes();
                case NBLFileID.AlarmLog:
                    return this.alarmLog.ToBytes();
                case NBLFileID.SampleLog:
                    return this.sampleLog.ToBytes();
                case NBLFileID.FileLog:
                    return this.fileLog.ToBytes();
                case NBLFileID.ModemCaptureFile:
                    eCallState state;
                    eCallStatus status;
                    eServerCallResultCode result;
                    this.CallProgress(now, out state, out status, out result);
                    return new ModemCaptureFile { Records = this.capture.ToList() }.ToBytes();
                default:
                    return base.ReadFile(fileNumber);
            }
        }

        /// <summary>
        /// Takes a program template, or a firmware image: a module's is kept, the logger's own restarts the logger, which
        /// then reports the version that the image carries as its file names do ("_V1_23"); other files cannot be written.
        /// </summary>
        public override bool WriteFile(ushort fileNumber, byte[] data)
        {
            if (fileNumber == NBLFileID.LoggerFirmware || fileNumber == NBLFileID.NlhComFirmware || fileNumber == NBLFileID.RelayIoFirmware)
            {
                this.Files[fileNumber] = data;
                this.AddEvent(6, "Firmware received", data.Length.ToString());
                if (fileNumber == NBLFileID.LoggerFirmware)
                {
                    var version = Regex.Match(Encoding.ASCII.GetString(data), @"_V(\d+)_(\d+)");
                    this.firmwareVersion = version.Success ? float.Parse(version.Groups[1].Value + "." + version.Groups[2].Value, CultureInfo.InvariantCulture) : this.firmwareVersion;
                    this.Reboot(TimeSpan.FromSeconds(10));
                }

                return true;
            }

            if (fileNumber != NBLFileID.ProgramTemplate)
            {
                return false;
            }

            var written = new TProgramTemplate();
            if (written.LoadFromStream(new MemoryStream(data)) != eProgramTemplateError.peNone)
            {
                return false;
            }

            var oldChannels = NBLXml.ToXml("LogChannels", this.template.LogChannels).ToString();
            this.template = written;
            if (NBLXml.ToXml("LogChannels", written.LogChannels).ToString() != oldChannels)
            {
                // A new logging program starts a new data log.
                this.loggingStart = this.Now;
            }

            this.AddEvent(3, "Program changed", written.SiteID);
            return true;
        }

        public override ModbusErrors.ModbusErrorCodes RunProgramSequence(ushort code, ushort parameter, out ushort result)
        {
            var now = this.Now;
            result = 0;
            if (code == NBLProgramSequenceCodes.EraseDataLog.Code || code == NBLProgramSequenceCodes.EraseEventLog.Code ||
                code == NBLProgramSequenceCodes.EraseAlarmLog.Code || code == NBLProgramSequenceCodes.EraseSampleLog.Code)
            {
                result = this.Erase(code, parameter, now);
            }
            else if (code == NBLProgramSequenceCodes.ForceSensorQuery.Code)
            {
                result = this.SensorQuery(parameter, now);
            }
            else if (code == NBLProgramSequenceCodes.SensorDiagnosticMode.Code)
            {
                this.diagnosticModeEnd = now.AddMinutes(parameter);
                result = NBLProgramSequenceCodes.SensorDiagnosticMode.Result_Successful;
            }
            else if (code == NBLProgramSequenceCodes.EnableMdmDignosticMode.Code)
            {
                if (parameter == NBLProgramSequenceCodes.EnableMdmDignosticMode.Parameter)
                {
                    this.Files[NBLFileID.ModemInfoFile] = this.ModemInfo(now).ToBytes();
                }

                result = NBLProgramSequenceCodes.EnableMdmDignosticMode.Result_Successful;
            }
            else if (code == NBLProgramSequenceCodes.TamperCallProgSeq.Code)
            {
                this.callStart = now;
                this.callEnded = false;
                this.capture.Clear();
                result = NBLProgramSequenceCodes.TamperCallProgSeq.Result_Successful;
            }
            else if (code == NBLProgramSequenceCodes.EndMdmCallProgSeq.Code)
            {
                this.callEnded = true;
                result = NBLProgramSequenceCodes.EndMdmCallProgSeq.Result_Successful;
            }
            else if (code == NBLProgramSequenceCodes.RebootLogger.Code || code == NBLProgramSequenceCodes.RestoreFactoryDefaults.Code)
            {
                if (code == NBLProgramSequenceCodes.RestoreFactoryDefaults.Code)
                {
                    this.template = new TProgramTemplate();
                    this.ServerVerificationCode = string.Empty;
                    this.loggingStart = now;
                }

                result = NBLProgramSequenceCodes.RebootLogger.Result_Successful;
                this.AddEvent(4, "Reboot", string.Empty);
                this.Reboot(TimeSpan.FromSeconds(5));
            }
            else
            {
                return ModbusErrors.ModbusErrorCodes.ILLEGALFUNCTION;
            }

            return ModbusErrors.ModbusErrorCodes.NOERROR;
        }

        public override ushort[] ReadHoldingRegisters(ushort start, ushort count)
        {
            var now = this.Now;
            var registers = new Dictionary<int, ushort>();
            for (int i = 0; i < NBLCustomSlaveID.kNumberOfDataChannels; i++)
            {
                var channel = this.template.GetLogChannel(i);
                var time = this.LastLogTime(channel, now);
                ushort high, low;
                ModbusMaster.FloatToWords(time.HasValue ? (float)Reading(channel.DataSource, channel.ParameterType, time.Value) : 0f, out high, out low);
                registers[NBLRegisters.RealtimeChannelData + (2 * i)] = high;
                registers[NBLRegisters.RealtimeChannelData + (2 * i) + 1] = low;
            }

            eCallState state;
            eCallStatus status;
            eServerCallResultCode callResult;
            this.CallProgress(now, out state, out status, out callResult);
            registers[NBLRegisters.ModemCallStatus] = (ushort)(((int)status << 8) | (int)state);
            registers[NBLRegisters.CallResultCode] = (ushort)callResult;
            registers[NBLRegisters.ModemActivationStatus] = (ushort)(this.callStart != DateTime.MinValue && state != eCallState.Init
                ? eModemActivationStatusCode.ACTIVATED : eModemActivationStatusCode.NOT_ACTIVATED);

            var words = new ushort[count];
            for (int i = 0; i < count; i++)
            {
                if (!registers.TryGetValue(start + i, out words[i]))
                {
                    return null;
                }
            }

            return words;
        }

        protected override void OnRebooted()
        {
            this.callEnded = true;
            this.sequenceStarts.Clear();
        }

        /// <summary>A reading of a parameter on a port at a time: daily and shorter cycles around a mean.</summary>
        private static double Reading(TNBLDataSource.eDataSourceID source, TNBLDataParamTypes.eDataParamID parameter, DateTime time)
        {
            double level = 0.5 + (0.2 * Wave(time, 86400, (int)source)) + (0.02 * Wave(time, 2220, (int)source));
            double velocity = 0.3 + (0.8 * level);
            switch (parameter)
            {
                case TNBLDataParamTypes.eDataParamID.Level:
                    return Math.Round(level, 4);
                case TNBLDataParamTypes.eDataParamID.Velocity:
                    return Math.Round(velocity, 4);
                case TNBLDataParamTypes.eDataParamID.dptFlow:
                    return Math.Round(velocity * level * 1.2, 4);
                case TNBLDataParamTypes.eDataParamID.dptRainAccumBucket:
                    return Math.Round(Math.Max(0, Wave(time, 3 * 86400, 0)) * 0.25, 2);
                default:
                    return Math.Round(10 + (5 * Wave(time, 43200, (int)parameter)), 3);
            }
        }

        private static double Wave(DateTime time, double periodSeconds, int phase)
        {
            return Math.Sin((2 * Math.PI * (time - NBLCustomSlaveID.Year2000).TotalSeconds / periodSeconds) + phase);
        }

        private static TimeSpan? Interval(TLogChannel channel)
        {
            return channel == null || channel.PrimaryInterval == eLoggingInterval.eLogDisabled || channel.DataSource == TNBLDataSource.eDataSourceID.None
                ? (TimeSpan?)null
                : TimeSpan.FromMinutes((int)channel.PrimaryInterval);
        }

        /// <summary>
        /// The logging times of a channel up to now: multiples of its interval from 2000-01-01, at most LogCapacity
        /// (the newest when the memory wraps, else the first). False when the channel logs nothing yet.
        /// </summary>
        private bool LogRange(TLogChannel channel, DateTime now, out long first, out long last, out long step)
        {
            var interval = Interval(channel);
            step = interval.HasValue ? interval.Value.Ticks : 1;
            first = (((this.loggingStart - NBLCustomSlaveID.Year2000).Ticks + step - 1) / step) * step;
            last = ((now - NBLCustomSlaveID.Year2000).Ticks / step) * step;
            if (last - first >= LogCapacity * step)
            {
                if (this.template.MemoryMode == eMemoryMode.Wrap)
                {
                    first = last - ((LogCapacity - 1) * step);
                }
                else
                {
                    last = first + ((LogCapacity - 1) * step);
                }
            }

            return interval.HasValue && last >= first;
        }

        private IEnumerable<DateTime> LogTimes(TLogChannel channel, DateTime now)
        {
            long first, last, step;
            if (this.LogRange(channel, now, out first, out last, out step))
            {
                for (long t = first; t <= last; t += step)
                {
                    yield return NBLCustomSlaveID.Year2000.AddTicks(t);
                }
            }
        }

        private DateTime? LastLogTime(TLogChannel channel, DateTime now)
        {
            long first, last, step;
            return this.LogRange(channel, now, out first, out last, out step) ? NBLCustomSlaveID.Year2000.AddTicks(last) : (DateTime?)null;
        }

        private int LogCount(TLogChannel channel, DateTime now)
        {
            long first, last, step;
            return this.LogRange(channel, now, out first, out last, out step) ? (int)(((last - first) / step) + 1) : 0;
        }

        private TDataLog BuildDataLog(DateTime now)
        {
            var log = new TDataLog();
            foreach (var channel in this.template.LogChannels.Where(c => Interval(c) != null))
            {
                var data = new TDataChannel { DataSource = channel.DataSource, SensorType = channel.SensorType, ParameterType = channel.ParameterType, UserUnit = channel.Unit };
                data.Points.AddRange(this.LogTimes(channel, now).Select(t => new TDataPoint { Time = t, Data = Reading(channel.DataSource, channel.ParameterType, t) }));
                log.Channels.Add(data);
            }

            return log;
        }

        /// <summary>Erase sequences: start, then InProgress for a second, then Successful.</summary>
        private ushort Erase(ushort code, ushort parameter, DateTime now)
        {
            var sequence = new[] { NBLProgramSequenceCodes.EraseDataLog, NBLProgramSequenceCodes.EraseEventLog, NBLProgramSequenceCodes.EraseAlarmLog, NBLProgramSequenceCodes.EraseSampleLog }.First(s => s.Code == code);
            DateTime started;
            if (parameter != sequence.Param_GetStatus)
            {
                this.sequenceStarts[code] = now;
                return sequence.Result_InProgress;
            }

            if (!this.sequenceStarts.TryGetValue(code, out started))
            {
                return sequence.Result_Failed;
            }

            if (now - started < SequenceTime)
            {
                return sequence.Result_InProgress;
            }

            this.sequenceStarts.Remove(code);
            if (sequence == NBLProgramSequenceCodes.EraseDataLog)
            {
                this.loggingStart = now;
            }
            else if (sequence == NBLProgramSequenceCodes.EraseEventLog)
            {
                this.eventLog.Records.Clear();
            }
            else if (sequence == NBLProgramSequenceCodes.EraseAlarmLog)
            {
                this.alarmLog.AlarmRecords.Clear();
            }
            else
            {
                this.sampleLog.Records.Clear();
            }

            this.AddEvent(5, "Log erased", sequence.Code.ToString("X4"));
            return sequence.Result_Successful;
        }

        /// <summary>Queries the sensor of a port: its information file is ready at the first status request.</summary>
        private ushort SensorQuery(ushort parameter, DateTime now)
        {
            var sequence = NBLProgramSequenceCodes.ForceSensorQuery;
            if (parameter != sequence.Param_GetStatus)
            {
                int port = parameter & 0x0F;
                if (port < 1 || port > 4)
                {
                    return sequence.Result_Failed;
                }

                this.sequenceStarts[sequence.Code] = now;
                this.Files[(ushort)(NBLFileID.SensorInfoPort1 + port - 1)] = null;
                this.pendingQueryPort = port;
                return sequence.Result_InProgress;
            }

            if (!this.sequenceStarts.Remove(sequence.Code))
            {
                return sequence.Result_Failed;
            }

            // The sensor has answered by the first status request.
            var body = this.SensorInfo(this.pendingQueryPort, now);
            this.Files[(ushort)(NBLFileID.SensorInfoPort1 + this.pendingQueryPort - 1)] = TFileLog.ToBytes(body);
            if (now < this.diagnosticModeEnd)
            {
                this.fileLog.FileBodyList.Add(body);
            }

            return sequence.Result_Successful;
        }

        private IFileBody SensorInfo(int port, DateTime now)
        {
            var source = (TNBLDataSource.eDataSourceID)port;
            float level = (float)Reading(source, TNBLDataParamTypes.eDataParamID.Level, now);
            float velocity = (float)Reading(source, TNBLDataParamTypes.eDataParamID.Velocity, now);
            float flow = (float)Reading(source, TNBLDataParamTypes.eDataParamID.dptFlow, now);
            float temperature = (float)Math.Round(15 + (5 * Wave(now, 86400, port)), 2);
            string serial = string.Format("SIM900-P{0}", port);
            switch (PortSensors[port - 1])
            {
                case TNBLSensorTypes.eSensorTypeID.FloDar:
                    int peak = (int)(velocity * 20);
                    return new TFloDarBody
                    {
                        Timestamp = now, DataSource = source, SerialNumber = serial, ApplicationFirmwareVersion = 1.0f, BootFirmwareVersion = 1.0f,
                        Level = level, Velocity = velocity, SurfaceVelocity = velocity * 1.1f, Flow = flow, Temperature = temperature,
                        Distance = 1.5f - level, MinDistance = 1.49f - level, MaxDistance = 1.51f - level, DistanceReadingCount = 16,
                        NOS = 20, PMR = 10, SurchargeLevel = 0,
                        FFTLowIndex = Math.Max(0, peak - 8), FFTHighIndex = Math.Min(63, peak + 8),
                        FFTDataRecords = Enumerable.Range(0, 64).Select(b => (ushort)(4000 * Math.Exp(-Math.Pow(b - peak, 2) / 18.0))).ToList(),
                    };
                case TNBLSensorTypes.eSensorTypeID.FloTote3:
                    return new TFloToteBody
                    {
                        Timestamp = now, DataSource = source, SerialNumber = serial, FirmwareVersion = 1.0f, HardwareVersion = 1,
                        Level = level, RawLevel = level, Velocity = velocity, PointVelocity = velocity * 1.15f, Flow = flow,
                        Temperature = temperature, Conductivity = (float)Math.Round(500 + (50 * Wave(now, 86400, 2)), 1),
                    };
                case TNBLSensorTypes.eSensorTypeID.AV9000:
                    return new TAV9000Body
                    {
                        Timestamp = now, DataSource = source, SerialNumber = serial, ApplicationFirmwareVersion = 1.0f,
                        RawLevel = level, CalculatedLevel = level, RawVelocity = velocity, CalculatedVelocity = velocity, CalculatedFlow = flow,
                        RawTemperature = temperature, RawGain = 1, BestScale = 3, Quality = 90,
                    };
                default:
                    var distance = 2.0f - level;
                    return new US9000Body
                    {
                        Timestamp = now, DataSource = source, FirmwareVersion = 1.0f, SensorType = US9000SensorType.DownLooking,
                        DistanceFiltered = distance, DistanceSubMeasurements = Enumerable.Range(0, 8).Select(i => distance + (0.002f * (i - 4))).ToList(),
                        Level = level, ZeroLevelDistance = 2.0f, Temperature = temperature,
                    };
            }
        }

        private int SignalQuality(DateTime now)
        {
            return (int)Math.Round(20 + (5 * Wave(now, 3600, 1)));
        }

        private GprsModemInfoFile ModemInfo(DateTime now)
        {
            return new GprsModemInfoFile
            {
                ModemType = eModemType.GPRS,
                ModemInfoTemplateVersion = 2,
                ModemFirmwareVersion = "1.0",
                ModemSerialNumber = "SIMMODEM0001",
                ModemUipStackVersion = "1.0",
                CurrentNetworkOperatorCode = string.Empty,
                ModemOperatingFrequency = ModemOperatingFrequencyTypeGprs.DualBand850_1900MHz,
                ModemSimCardNumber = string.Empty,
                ModemSimCardPinStatus = ModemSimCardPinStatusType.SimNotPresent,
                RoamingStatus = RoamingStatusType.NotRegisteredAndSearching,
                SignalQuality = this.SignalQuality(now),
                SignalStrengthRssi = -113 + (2 * this.SignalQuality(now)),
            };
        }

        /// <summary>
        /// A server call runs Init, ActivateModem, ConnectInternet and ConnectToServer, two seconds each. The simulated
        /// modem has no network (no SIM card), so the call then fails; EndMdmCallProgSeq ends it at once.
        /// </summary>
        private void CallProgress(DateTime now, out eCallState state, out eCallStatus status, out eServerCallResultCode result)
        {
            var steps = new[] { eCallState.Init, eCallState.ActivateModem, eCallState.ConnectInternet, eCallState.ConnectToServer };
            result = eServerCallResultCode.SUCCESS;
            if (this.callStart == DateTime.MinValue)
            {
                state = eCallState.NotActive;
                status = eCallStatus.Complete;
                return;
            }

            int step = (int)((now - this.callStart).TotalSeconds / 2);
            state = steps[Math.Min(step, steps.Length - 1)];
            status = this.callEnded ? eCallStatus.Complete : step >= steps.Length ? eCallStatus.Fail : eCallStatus.InProgress;

            while (this.capture.Count < 2 * Math.Min(step + 1, steps.Length))
            {
                int index = this.capture.Count / 2;
                var at = this.callStart.AddSeconds(2 * index);
                this.capture.Add(new ModemCaptureRecord { Timestamp = at, FromModem = false, Data = "AT+" + steps[index].ToString().ToUpperInvariant() + "\r" });
                this.capture.Add(new ModemCaptureRecord { Timestamp = at.AddMilliseconds(50), FromModem = true, Data = steps[index] == eCallState.ConnectToServer ? "NO CARRIER\r\n" : "OK\r\n" });
            }
        }

        private void AddEvent(short type, string text, string data)
        {
            var record = new EventLogRec { Time = this.Now, RecType = type, RecTypeStr = text, LangType = 0, Data1 = data, Data2 = string.Empty };
            var bytes = NBLXml.ToBytes("EventLogRec", record);
            record.CRC = ModbusChecksum.CalculateCrc(bytes, 0, (uint)bytes.Length);
            this.eventLog.Records.Add(record);
        }
    }
}
