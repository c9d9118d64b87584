// Replaces the FL900 program template (namespace Modbus.Garlavia.NBL.RPTemplate) of the maker's instrument
// library MELMEDORModbus, which is not available. Written from the callers in module 006. The template saves
// and loads in this replacement's own XML format (NBLXml); GetXMLString/SetXMLString use the same XML.
namespace Modbus.Garlavia.NBL.RPTemplate
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using Modbus.Garlavia.NBL.AlarmLog;

    public enum eProgramTemplateError
    {
        peNone = 0, eptNoError = 0, KeOk = 0,
        peReadError = 1,
        peWriteError = 2,
        peVersionError = 3,
    }

    /// <summary>A log channel slot, referred to by its index.</summary>
    public enum eLogChannel
    {
        eMeasurementSource0 = 0,
    }

    public enum eRegisterOrder
    {
    }

    /// <summary>The logger's program: site, communication, logging, alarm and sensor settings.</summary>
    public class TProgramTemplate
    {
        public const int PortCount = 4;
        public const int LogChannelCount = 16;

        /// <summary>The template version this replacement writes.</summary>
        public const byte CurrentVersion = 1;

        public TProgramTemplate()
        {
            this.Clear();
        }

        public byte Version { get; set; }
        public string SiteID { get; set; }
        public string Location { get; set; }
        public float GPSLatitude { get; set; }
        public float GPSLongitude { get; set; }
        public NBLTimeZones.TimeZoneID TimeZoneID { get; set; }
        public byte ModbusAddress { get; set; }
        public eMemoryMode MemoryMode { get; set; }
        public bool ModemDisabled { get; set; }
        public eCallInterval PrimaryServerCallInterval { get; set; }
        public eCallInterval SecondaryServerCallInterval { get; set; }
        public TNBLUnits.eNBLUnitID RainTotalizerUnit { get; set; }
        public byte SamplerPacingFlowSource { get; set; }
        public double SamplerPacingInterval { get; set; }
        public TNBLUnits.eNBLUnitID SamplerPacingUnit { get; set; }
        public TPortSettings RS232PortSettings { get; set; }
        public TPortSettings ModemPortSettings { get; set; }
        public TPortSettings USBPortSettings { get; set; }
        public TNetworkSettings NetworkSettings { get; set; }
        public TSMSSettings SMSSettings { get; set; }
        public TAlarmRecipients AlarmRecipients { get; set; }
        public TSystemAlarmSettings SystemAlarms { get; set; }
        public TUnitPreferences UnitPreferences { get; set; }
        public TFlowSettings[] FlowSettings { get; set; }
        public TAnchoSettings[] AV9000Settings { get; set; }
        public TFloDarSettings[] FloDarSettings { get; set; }
        public TFloTote3Settings[] FloTote3Settings { get; set; }
        public TUS9000Settings[] US9000Settings { get; set; }
        public TIM9001Settings[] IM9001Settings { get; set; }
        public TLogChannel[] LogChannels { get; set; }
        public TChannelAlarmSettings[] ChannelAlarms { get; set; }

        /// <summary>CRC-16 of the template as it is now saved.</summary>
        public int TemplateCRC
        {
            get
            {
                var bytes = this.ToBytes();
                return ModbusChecksum.CalculateCrc(bytes, 0, (uint)bytes.Length);
            }
        }

        public void Clear()
        {
            this.Version = CurrentVersion;
            this.SiteID = string.Empty;
            this.Location = string.Empty;
            this.GPSLatitude = 0;
            this.GPSLongitude = 0;
            this.TimeZoneID = 0;
            this.ModbusAddress = 1;
            this.MemoryMode = eMemoryMode.Wrap;
            this.ModemDisabled = false;
            this.PrimaryServerCallInterval = eCallInterval.eNoCall;
            this.SecondaryServerCallInterval = eCallInterval.eNoCall;
            this.RainTotalizerUnit = TNBLUnits.eNBLUnitID.kNBL_UnitIDnone;
            this.SamplerPacingFlowSource = 0;
            this.SamplerPacingInterval = 0;
            this.SamplerPacingUnit = TNBLUnits.eNBLUnitID.kNBL_UnitIDnone;
            // The sub-objects are kept and cleared in place (Load fills them in place): the program wraps them once.
            this.RS232PortSettings = Reset(this.RS232PortSettings);
            this.ModemPortSettings = Reset(this.ModemPortSettings);
            this.USBPortSettings = Reset(this.USBPortSettings);
            this.NetworkSettings = Reset(this.NetworkSettings);
            this.SMSSettings = Reset(this.SMSSettings);
            this.AlarmRecipients = Reset(this.AlarmRecipients);
            this.SystemAlarms = Reset(this.SystemAlarms);
            this.UnitPreferences = Reset(this.UnitPreferences);
            this.FlowSettings = Reset(this.FlowSettings, PortCount);
            this.AV9000Settings = Reset(this.AV9000Settings, PortCount);
            this.FloDarSettings = Reset(this.FloDarSettings, PortCount);
            this.FloTote3Settings = Reset(this.FloTote3Settings, PortCount);
            this.US9000Settings = Reset(this.US9000Settings, PortCount);
            this.IM9001Settings = Reset(this.IM9001Settings, PortCount);
            this.LogChannels = Reset(this.LogChannels, LogChannelCount);
            this.ChannelAlarms = Reset(this.ChannelAlarms, LogChannelCount);
        }

        /// <summary>The log channel slot of that index; null outside the slots.</summary>
        public TLogChannel GetLogChannel(int index)
        {
            return index >= 0 && index < this.LogChannels.Length ? this.LogChannels[index] : null;
        }

        public TChannelAlarmSettings GetChannelAlarmSettings(int index)
        {
            return index >= 0 && index < this.ChannelAlarms.Length ? this.ChannelAlarms[index] : null;
        }

        public eProgramTemplateError SaveToStream(Stream stream)
        {
            return this.SaveToStream(stream, CurrentVersion);
        }

        /// <summary>Writes the template as the given template version (the logger's).</summary>
        public eProgramTemplateError SaveToStream(Stream stream, byte version)
        {
            if (version > CurrentVersion)
            {
                return eProgramTemplateError.peVersionError;
            }

            try
            {
                this.Version = version;
                NBLXml.Save(stream, "TProgramTemplate", this);
                return eProgramTemplateError.peNone;
            }
            catch (IOException)
            {
                return eProgramTemplateError.peWriteError;
            }
        }

        public eProgramTemplateError LoadFromStream(Stream stream)
        {
            try
            {
                var element = NBLXml.Load(stream);
                if (element == null || element.Name.LocalName != "TProgramTemplate")
                {
                    return eProgramTemplateError.peReadError;
                }

                this.Load(element);
                return eProgramTemplateError.peNone;
            }
            catch (Exception ex) when (ex is IOException || ex is FormatException || ex is System.Xml.XmlException)
            {
                return eProgramTemplateError.peReadError;
            }
        }

        public string GetXMLString()
        {
            return this.GetXMLString(CultureInfo.InvariantCulture);
        }

        /// <summary>The template as XML; numbers are culture independent whatever the culture passed.</summary>
        public string GetXMLString(CultureInfo culture)
        {
            return NBLXml.ToXml("TProgramTemplate", this).ToString();
        }

        public void SetXMLString(string xml)
        {
            this.SetXMLString(CultureInfo.InvariantCulture, xml);
        }

        public void SetXMLString(CultureInfo culture, string xml)
        {
            this.Load(XElement.Parse(xml));
        }

        internal byte[] ToBytes()
        {
            return NBLXml.ToBytes("TProgramTemplate", this);
        }

        private void Load(XElement element)
        {
            this.Clear();
            NBLXml.Fill(element, this);
        }

        private static T Reset<T>(T current) where T : class, new()
        {
            if (current == null)
            {
                return new T();
            }

            NBLXml.Fill(NBLXml.ToXml("Reset", new T()), current);
            return current;
        }

        private static T[] Reset<T>(T[] current, int count) where T : class, new()
        {
            if (current == null || current.Length != count)
            {
                return Enumerable.Range(0, count).Select(i => new T()).ToArray();
            }

            for (var i = 0; i < count; i++)
            {
                current[i] = Reset(current[i]);
            }

            return current;
        }
    }

    public class TLogChannel
    {
        public TLogChannel()
        {
            this.Clear();
        }

        public TNBLDataSource.eDataSourceID DataSource { get; set; }
        public TNBLSensorTypes.eSensorTypeID SensorType { get; set; }
        public TNBLDataParamTypes.eDataParamID ParameterType { get; set; }
        public TNBLUnits.eNBLUnitID Unit { get; set; }
        public eLoggingInterval PrimaryInterval { get; set; }
        public eLoggingInterval SecondaryInterval { get; set; }

        public void Clear()
        {
            this.DataSource = TNBLDataSource.eDataSourceID.eDataSourceUndefined;
            this.SensorType = TNBLSensorTypes.eSensorTypeID.eSensorTypeNone;
            this.ParameterType = TNBLDataParamTypes.eDataParamID.eParamCount;
            this.Unit = TNBLUnits.eNBLUnitID.eUnitNone;
            this.PrimaryInterval = eLoggingInterval.eLogDisabled;
            this.SecondaryInterval = eLoggingInterval.eLogDisabled;
        }
    }

    public class TChannelAlarmSettings
    {
        public enum eTriggerType
        {
            FixedThresholdMinimum = 0,
        }

        public bool Enabled { get; set; }
        public eLogChannel MeasurementSource { get; set; }
        public eTriggerType TriggerType { get; set; }
        public float TriggerValue { get; set; }
        public float Deadband { get; set; }
        public byte TimePeriodMinutes { get; set; }

        /// <summary>One bit per TAlarmLogRec.eAlarmAction.</summary>
        public int AlarmActionFlags { get; set; }

        public void Clear()
        {
            this.Enabled = false;
            this.MeasurementSource = eLogChannel.eMeasurementSource0;
            this.TriggerType = eTriggerType.FixedThresholdMinimum;
            this.TriggerValue = 0;
            this.Deadband = 0;
            this.TimePeriodMinutes = 0;
            this.AlarmActionFlags = 0;
        }

        public void AddAlarmAction(TAlarmLogRec.eAlarmAction action)
        {
            this.AlarmActionFlags |= 1 << (int)action;
        }

        public void ClearAlarmActions()
        {
            this.AlarmActionFlags = 0;
        }

        public List<TAlarmLogRec.eAlarmAction> GetAlarmActions()
        {
            return Enum.GetValues(typeof(TAlarmLogRec.eAlarmAction)).Cast<TAlarmLogRec.eAlarmAction>().Distinct()
                       .Where(a => (this.AlarmActionFlags & (1 << (int)a)) != 0).ToList();
        }
    }

    public class TSystemAlarmSettings
    {
        public enum eAlarmType
        {
            LowMainPower = 0,
            LowRtcBattery = 1,
            LowSlateMemory = 2,
            SlateMemoryFull = 3,
            SensorIDError = 4,
            SensorTimeout = 5,
        }

        /// <summary>One bit per eAlarmType.</summary>
        public int AlarmFlags { get; set; }

        /// <summary>One bit per TAlarmLogRec.eAlarmAction.</summary>
        public int AlarmActionFlags { get; set; }

        public void AddAlarm(eAlarmType alarm)
        {
            this.AlarmFlags |= 1 << (int)alarm;
        }

        public void RemoveAlarm(eAlarmType alarm)
        {
            this.AlarmFlags &= ~(1 << (int)alarm);
        }

        public bool AlarmExists(eAlarmType alarm)
        {
            return (this.AlarmFlags & (1 << (int)alarm)) != 0;
        }

        public void AddAlarmAction(TAlarmLogRec.eAlarmAction action)
        {
            this.AlarmActionFlags |= 1 << (int)action;
        }

        public void RemoveAlarmAction(TAlarmLogRec.eAlarmAction action)
        {
            this.AlarmActionFlags &= ~(1 << (int)action);
        }

        public bool AlarmActionExists(TAlarmLogRec.eAlarmAction action)
        {
            return (this.AlarmActionFlags & (1 << (int)action)) != 0;
        }
    }

    public class TPortSettings
    {
        public TPortSettings()
        {
            this.Clear();
        }

        public eCommBaudRate BaudRate { get; set; }
        public eCommBaudRate MaxBaudRate { get; set; }
        public eCommParity Parity { get; set; }
        public eCommProtocol ProtocolType { get; set; }
        public eRegisterOrder RegisterOrder { get; set; }
        public ushort MinResponseTime { get; set; }
        public ushort MaxResponseTime { get; set; }

        public void Clear()
        {
            this.BaudRate = eCommBaudRate.eCommBaudRate_115200;
            this.MaxBaudRate = eCommBaudRate.eCommBaudRate_115200;
            this.Parity = eCommParity.None;
            this.ProtocolType = eCommProtocol.Modbus_RTU;
            this.RegisterOrder = default(eRegisterOrder);
            this.MinResponseTime = 0;
            this.MaxResponseTime = 0;
        }
    }

    public class TNetworkSettings
    {
        public enum eFrequencyID
        {
            eFID_850 = 0,
            eFID_900 = 1,
            eFID_1800 = 2,
            eFID_1900 = 3,
            eFID_900_1800 = 4,
            eFID_900_1900 = 5,
        }

        public TNetworkSettings()
        {
            this.Clear();
        }

        public eFrequencyID ModemFrequency { get; set; }
        public string ServerIPAddress { get; set; }
        public ushort ServerPortNumber { get; set; }

        /// <summary>The modem's parameter strings (four).</summary>
        public string[] ModemParameterStrings { get; set; }

        public void Clear()
        {
            this.ModemFrequency = eFrequencyID.eFID_850;
            this.ServerIPAddress = string.Empty;
            this.ServerPortNumber = 0;
            this.ModemParameterStrings = new[] { string.Empty, string.Empty, string.Empty, string.Empty };
        }
    }

    public class TSMSSettings
    {
        public TSMSSettings()
        {
            this.ServiceCenterAddress = string.Empty;
            this.EmailGateway = string.Empty;
        }

        public string ServiceCenterAddress { get; set; }
        public string EmailGateway { get; set; }
    }

    /// <summary>The alarm recipients section of the template (no fields the program edits).</summary>
    public class TAlarmRecipients
    {
    }

    public class TUnitPreferences
    {
        public TUnitPreferences()
        {
            this.Port1UnitPreferences = new PortUnitPreferences();
            this.Port2UnitPreferences = new PortUnitPreferences();
            this.Port3UnitPreferences = new PortUnitPreferences();
            this.Port4UnitPreferences = new PortUnitPreferences();
        }

        public PortUnitPreferences Port1UnitPreferences { get; set; }
        public PortUnitPreferences Port2UnitPreferences { get; set; }
        public PortUnitPreferences Port3UnitPreferences { get; set; }
        public PortUnitPreferences Port4UnitPreferences { get; set; }
    }

    public class PortUnitPreferences
    {
        public TNBLUnits.eNBLUnitID LevelUnitId { get; set; }
        public TNBLUnits.eNBLUnitID VelocityUnitId { get; set; }
        public TNBLUnits.eNBLUnitID FlowUnitId { get; set; }
    }

    public class TFlowSettings
    {
        public const int MaxArguments = 5;
        public const int MaxTableRows = 32;
        public const int TableColumns = 2;

        public TFlowSettings()
        {
            this.Clear();
        }

        /// <summary>The program's primary device type, by its number.</summary>
        public byte PrimaryDeviceID { get; set; }
        public float MaxLevel { get; set; }
        public TNBLUnits.eNBLUnitID TotalizerUnit { get; set; }
        public TNBLDataSource.eDataSourceID VelocityInputSource { get; set; }
        public TPrimaryDeviceArgument[] Arguments { get; set; }
        public float[] Table { get; set; }

        public byte ArgumentCount
        {
            get { return (byte)this.Arguments.Length; }
        }

        public byte TableRowCount
        {
            get { return (byte)(this.Table.Length / TableColumns); }
        }

        public byte TableColumnCount
        {
            get { return TableColumns; }
        }

        public void Clear()
        {
            // Level Only (PrimaryDeviceType.LevelOnlyStd), which every device list offers.
            this.PrimaryDeviceID = 94;
            this.MaxLevel = 0;
            this.TotalizerUnit = TNBLUnits.eNBLUnitID.kNBL_UnitIDnone;
            this.VelocityInputSource = TNBLDataSource.eDataSourceID.None;
            this.Arguments = Enumerable.Range(0, MaxArguments).Select(i => new TPrimaryDeviceArgument()).ToArray();
            this.Table = new float[MaxTableRows * TableColumns];
        }

        public TPrimaryDeviceArgument GetArgument(int index)
        {
            return this.Arguments[index];
        }

        public void SetArgument(int index, TPrimaryDeviceArgument argument)
        {
            this.Arguments[index] = argument;
        }

        public float GetTableValue(int column, int row)
        {
            return this.Table[(row * TableColumns) + column];
        }

        public void SetTableValue(int column, int row, float value)
        {
            this.Table[(row * TableColumns) + column] = value;
        }

        public class TPrimaryDeviceArgument
        {
            public float Argument { get; set; }
            public TNBLUnits.eNBLUnitID MeasurementUnit { get; set; }
        }
    }

    /// <summary>AV9000 sensor settings. Each sensor's settings start inside the ranges the program checks.</summary>
    public class TAnchoSettings
    {
        public uint OptionsFlag { get; set; }
        public byte UserOptions { get; set; }
        public ushort DelayTime { get; set; }
        public ushort DopplerMaxVel { get; set; }
        public ushort DopplerMinVel { get; set; }
        public ushort FFTAverageCountScale3 { get; set; } = 1;
        public ushort FFTAverageCountScale4 { get; set; } = 1;
        public ushort FFTAverageCountScale5 { get; set; } = 1;
        public byte LevelAverages { get; set; }
        public float LevelCalibration { get; set; }
        public float LowLevelCutout { get; set; }
        public byte MedianFilterSizeLevel { get; set; }
        public byte MedianFilterSizeVelocity { get; set; }
        public byte RepeatCount { get; set; } = 1;
        public byte Salinity { get; set; }
        public float Sediment { get; set; }
        public float SensorOffset { get; set; }
        public float SiteMultiplier { get; set; } = 1;
        public float SubstituteVelocity { get; set; }
        public float ThresholdingMarginScale3 { get; set; }
        public float ThresholdingMarginScale4 { get; set; }
        public float ThresholdingMarginScale5 { get; set; }
        public sbyte VelocityHeadroom { get; set; }

        public void Clear()
        {
            NBLXml.Fill(NBLXml.ToXml("TAnchoSettings", new TAnchoSettings()), this);
        }
    }

    /// <summary>FloDar sensor settings; the velocity-check windows (NOS, PMR) take the simulated sensor's samples.</summary>
    public class TFloDarSettings
    {
        public float AutoCalRangeMax { get; set; }
        public float AutoCalRangeMin { get; set; }
        public float AutoCalStabilityVariance { get; set; }
        public byte AutoCalTriggerCount { get; set; }
        public float ConductivityTrigger { get; set; }
        public float DistanceSwitchOver { get; set; }
        public float DistanceTurnOn { get; set; }
        public float LevelCal { get; set; }
        public float LowLevelCutout { get; set; }
        public float MaxFFTLimit { get; set; } = 20;
        public float MaxVelocityCutout { get; set; } = 20;
        public byte MedianFilterLevelSize { get; set; }
        public byte MedianFilterVelocitySize { get; set; }
        public float MinFFTLimit { get; set; } = 0.06f;
        public float MinVelocityCutout { get; set; } = 0.06f;
        public ushort NOH { get; set; }
        public byte NOL { get; set; }
        public float NOS1Maximum { get; set; } = 99.99f;
        public float NOS1Minimum { get; set; }
        public float NOS2Maximum { get; set; } = 99.99f;
        public float NOS2Minimum { get; set; }
        public float PMR1Maximum { get; set; } = 99.99f;
        public float PMR1Minimum { get; set; }
        public float PMR2Maximum { get; set; } = 99.99f;
        public float PMR2Minimum { get; set; }
        public bool SVSReversed { get; set; }
        public TNBLDataSource.eDataSourceID SVSSource { get; set; }
        public float Sediment { get; set; }
        public float SensorHeight { get; set; }
        public float SubstituteVelocity { get; set; }
        public bool SurchargeLevelAutoCalEnabled { get; set; }
        public float SurchargeLevelCal { get; set; }
        public float SurchargeLevelTrigger { get; set; }
        public float SurchargeVelocityMultiplier { get; set; }
        public eFloDarUSonicType USonicSensorType { get; set; }
        public eFloDarVelocityMethod VelocityMethod { get; set; }
        public float VelocityMultiplier { get; set; } = 1;

        public void Clear()
        {
            NBLXml.Fill(NBLXml.ToXml("TFloDarSettings", new TFloDarSettings()), this);
        }
    }

    public class TFloTote3Settings
    {
        public float BadVelocityRangeMax { get; set; }
        public float BadVelocityRangeMin { get; set; }
        public float LevelCalibration { get; set; }
        public float LevelOffset { get; set; }
        public float LowLevelCutout { get; set; }
        public byte MedianFilterLevelSize { get; set; }
        public byte MedianFilterVelocitySize { get; set; }
        public byte SampleCount { get; set; } = 1;
        public float Sediment { get; set; }
        public float SiteCoefficient { get; set; } = 0.01f;
        public float SubstituteVelocity { get; set; }

        public void Clear()
        {
            NBLXml.Fill(NBLXml.ToXml("TFloTote3Settings", new TFloTote3Settings()), this);
        }
    }

    public class TUS9000Settings
    {
        public US9000GainProfileType GainProfile { get; set; }
        public byte InputRejectionFilterLowerSize { get; set; }
        public byte InputRejectionFilterSize { get; set; } = 1;
        public byte InputRejectionFilterUpperSize { get; set; }
        public float LevelOffset { get; set; }
        public float MaximumDistance { get; set; } = 156;
        public US9000MedianFilterSize MedianFilterLevel { get; set; }
        public float MinimumDistance { get; set; } = 5.25f;
        public byte NumberOfHolds { get; set; }
        public byte SampleRate { get; set; } = 1;
        public float Sediment { get; set; }
        public US9000SensorType Sensor { get; set; }
        public byte TransmitPower { get; set; } = 2;
        public float ZeroLevelDistance { get; set; }

        public void Clear()
        {
            NBLXml.Fill(NBLXml.ToXml("TUS9000Settings", new TUS9000Settings()), this);
        }
    }

    public class TIM9001Settings
    {
        public uint BaudRate { get; set; }
        public byte ModbusAddress { get; set; }

        public void Clear()
        {
            this.BaudRate = 0;
            this.ModbusAddress = 0;
        }
    }
}
