// Replaces the FL900 (NBL) instrument descriptor, registers, file numbers and program sequence codes of the
// maker's instrument library MELMEDORModbus (namespace Modbus.Garlavia.NBL), which is not available.
// Written from the callers in module 006 (and 003's modem dialog); saved in this replacement's XML format (NBLXml).
namespace Modbus.Garlavia.NBL
{
    using System;
    using System.IO;

    /// <summary>The FL900 instrument descriptor, as the logger answers the Modbus "custom slave id" request.</summary>
    public class NBLCustomSlaveID : FileLog.ISensorExtended
    {
        /// <summary>The logger's realtime data channels (holding registers from NBLRegisters.RealtimeChannelData).</summary>
        public const int kNumberOfDataChannels = 16;

        /// <summary>Realtime timestamps count seconds from this time.</summary>
        internal static readonly DateTime Year2000 = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public NBLCustomSlaveID()
        {
            this.Clear();
        }

        public byte SlaveAddress { get; set; }
        public byte BroadcastSlaveAddress { get; set; }
        public byte FunctionCode { get; set; }
        public byte ResponseFormatVersion { get; set; }
        public byte ManufactureID { get; set; }
        public ushort InstrumentID { get; set; }
        public eModelType ModelType { get; set; }
        public float AppFirmwareVersion { get; set; }
        public float BootFirmwareVersion { get; set; }
        public byte ProgramTemplateVersion { get; set; }
        public ushort DeviceBufferSize { get; set; }
        public ushort DeviceMaxResponseTime { get; set; }
        public string SerialNumber { get; set; }
        public string SiteID { get; set; }
        public string ServerVerificationCode { get; set; }
        public uint TransactionField { get; set; }
        public uint AlarmSetStatusRegister { get; set; }
        public uint AlarmClearStatusRegister { get; set; }
        public short TimeZoneID { get; set; }
        public sbyte NetworkSignalStrength { get; set; }
        public byte NetworkSignalQuality { get; set; }
        public eModemType ModemType { get; set; }
        public ushort StatusField { get; set; }
        public bool SensorConfigurationError { get; set; }
        public bool RainSupported { get; set; }
        public byte PowerSupplyStatus { get; set; }
        public float PowerSupplyVoltage { get; set; }
        public float PctDataLogUsed { get; set; }

        /// <summary>Sensor type of ports 1 to 4, one byte each, port 1 in the low byte.</summary>
        public uint SensorTypeTable { get; set; }

        /// <summary>Time of the last reading of each realtime channel, in seconds from 2000-01-01 (0 = none yet).</summary>
        public uint[] RealtimeTimestamps { get; set; }

        public void Clear()
        {
            this.SlaveAddress = 0;
            this.BroadcastSlaveAddress = 0;
            this.FunctionCode = 0;
            this.ResponseFormatVersion = 0;
            this.ManufactureID = 0;
            this.InstrumentID = 0;
            this.ModelType = eModelType.mtUnknown;
            this.AppFirmwareVersion = 0;
            this.BootFirmwareVersion = 0;
            this.ProgramTemplateVersion = 0;
            this.DeviceBufferSize = 0;
            this.DeviceMaxResponseTime = 0;
            this.SerialNumber = string.Empty;
            this.SiteID = string.Empty;
            this.ServerVerificationCode = string.Empty;
            this.TransactionField = 0;
            this.AlarmSetStatusRegister = 0;
            this.AlarmClearStatusRegister = 0;
            this.TimeZoneID = 0;
            this.NetworkSignalStrength = 0;
            this.NetworkSignalQuality = 0;
            this.ModemType = eModemType.eMT_Unknown;
            this.StatusField = 0;
            this.SensorConfigurationError = false;
            this.RainSupported = false;
            this.PowerSupplyStatus = 0;
            this.PowerSupplyVoltage = 0;
            this.PctDataLogUsed = 0;
            this.SensorTypeTable = 0;
            this.RealtimeTimestamps = new uint[kNumberOfDataChannels];
        }

        /// <summary>Makes target a copy of this descriptor (a new object when target is null).</summary>
        public void CopyTo(ref NBLCustomSlaveID target)
        {
            if (target == null)
            {
                target = new NBLCustomSlaveID();
            }

            NBLXml.Fill(NBLXml.ToXml("NBLCustomSlaveID", this), target);
        }

        public TNBLSensorTypes.eSensorTypeID GetSensorType(byte portNumber)
        {
            if (portNumber < 1 || portNumber > 4)
            {
                return portNumber == 0 ? TNBLSensorTypes.eSensorTypeID.eSensorTypeRainGauge : TNBLSensorTypes.eSensorTypeID.stUnknown;
            }

            return (TNBLSensorTypes.eSensorTypeID)(byte)(this.SensorTypeTable >> (8 * (portNumber - 1)));
        }

        public void SetSensorType(int portNumber, TNBLSensorTypes.eSensorTypeID sensorType)
        {
            if (portNumber < 1 || portNumber > 4)
            {
                throw new ArgumentOutOfRangeException("portNumber");
            }

            int shift = 8 * (portNumber - 1);
            this.SensorTypeTable = (this.SensorTypeTable & ~(0xFFu << shift)) | ((uint)(byte)sensorType << shift);
        }

        public uint GetRealtimeTimestamp(int channel)
        {
            return this.RealtimeTimestamps != null && channel >= 0 && channel < this.RealtimeTimestamps.Length ? this.RealtimeTimestamps[channel] : 0;
        }

        public DateTime GetRealtimeDataTime(int channel)
        {
            return Year2000.AddSeconds(this.GetRealtimeTimestamp(channel));
        }

        public bool SaveToStream(Stream stream)
        {
            try
            {
                NBLXml.Save(stream, "NBLCustomSlaveID", this);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        public bool LoadFromStream(Stream stream)
        {
            try
            {
                var element = NBLXml.Load(stream);
                if (element == null || element.Name.LocalName != "NBLCustomSlaveID")
                {
                    return false;
                }

                this.Clear();
                NBLXml.Fill(element, this);
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is FormatException || ex is System.Xml.XmlException)
            {
                return false;
            }
        }

        internal byte[] ToBytes()
        {
            return NBLXml.ToBytes("NBLCustomSlaveID", this);
        }
    }

    /// <summary>File numbers of the logger's files.</summary>
    public static class NBLFileID
    {
        public const ushort ProgramTemplate = 0;
        public const ushort SensorInfoPort1 = 1;
        public const ushort SensorInfoPort2 = 2;
        public const ushort SensorInfoPort3 = 3;
        public const ushort SensorInfoPort4 = 4;
        public const ushort ModemInfoFile = 5;
        public const ushort ModemCaptureFile = 6;
        public const ushort InstrumentDescriptor = 10;
        public const ushort DataLog = 11;
        public const ushort EventLog = 12;
        public const ushort AlarmLog = 13;
        public const ushort SampleLog = 14;
        public const ushort FileLog = 15;
        public const ushort LoggerFirmware = 20;
        public const ushort NlhComFirmware = 21;
        public const ushort RelayIoFirmware = 22;
    }

    /// <summary>Register addresses of the FL900.</summary>
    public static class NBLRegisters
    {
        public const ushort RealtimeChannelData = 40100;
        public const ushort RealtimeChannelDataCount = NBLCustomSlaveID.kNumberOfDataChannels;
        public const ushort ModemActivationStatus = 40300;
        public const ushort ModemCallStatus = 40301;
        public const ushort CallResultCode = 40302;

        public enum SlaveDevices
        {
            FL900 = 900,
        }
    }

    /// <summary>A program sequence: its code, the parameters that start it or ask its status, and its results.</summary>
    public class TProgramSequence
    {
        public TProgramSequence(ushort code, ushort parameter)
        {
            this.Code = code;
            this.Parameter = parameter;
            this.Param_Start = parameter;
            this.Param_GetStatus = 0xFFFF;
            this.Result_Successful = 1;
            this.Result_InProgress = 2;
            this.Result_Failed = 3;
        }

        public ushort Code { get; private set; }
        public ushort Parameter { get; private set; }
        public ushort Param_Start { get; private set; }
        public ushort Param_GetStatus { get; private set; }
        public ushort Result_Successful { get; private set; }
        public ushort Result_InProgress { get; private set; }
        public ushort Result_Failed { get; private set; }

        /// <summary>ForceSensorQuery: OR-ed with the port number.</summary>
        public byte Param_WithCalibrations
        {
            get { return 0x80; }
        }

        public byte Param_WithoutCalibrations
        {
            get { return 0x00; }
        }
    }

    /// <summary>The FL900 program sequences.</summary>
    public static class NBLProgramSequenceCodes
    {
        public static readonly TProgramSequence EraseDataLog = new TProgramSequence(0x9001, 1);
        public static readonly TProgramSequence EraseEventLog = new TProgramSequence(0x9002, 1);
        public static readonly TProgramSequence EraseAlarmLog = new TProgramSequence(0x9003, 1);
        public static readonly TProgramSequence EraseSampleLog = new TProgramSequence(0x9004, 1);

        /// <summary>Parameter: the port number, OR-ed with Param_WithCalibrations or Param_WithoutCalibrations.</summary>
        public static readonly TProgramSequence ForceSensorQuery = new TProgramSequence(0x9010, 0);

        /// <summary>Parameter: the minutes the sensors stay in diagnostic mode.</summary>
        public static readonly TProgramSequence SensorDiagnosticMode = new TProgramSequence(0x9011, 0);

        public static readonly TProgramSequence EnableMdmDignosticMode = new TProgramSequence(0x9020, 1);
        public static readonly TProgramSequence DisableMdmDignosticMode = new TProgramSequence(0x9020, 0);
        public static readonly TProgramSequence TamperCallProgSeq = new TProgramSequence(0x9021, 1);
        public static readonly TProgramSequence EndMdmCallProgSeq = new TProgramSequence(0x9022, 1);
        public static readonly TProgramSequence RebootLogger = new TProgramSequence(0x9030, 1);

        /// <summary>Restores the factory program and reboots.</summary>
        public static readonly TProgramSequence RestoreFactoryDefaults = new TProgramSequence(0x9031, 1);
    }
}
