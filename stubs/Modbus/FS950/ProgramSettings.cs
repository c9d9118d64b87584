// Replaces the program settings (program template) classes of the maker's instrument library
// MELMEDORModbus (FL1500 side), which is not available. Written from the callers in module 003;
// saved as the replacement's own XML (see XmlFile).
namespace Modbus.Garlavia.FS950.ProgramSettings
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;
    using Modbus.Garlavia.FS950.Enumerations;

    /// <summary>
    /// Holds one logger program as a tree of settings objects: units and port set-up, 32 log
    /// channels, 32 channel alarms, 32 system alarms, the input and output blocks, and the sensor
    /// settings of the four ports, one set of each kind per port. Each object starts with its
    /// property initializers as defaults. Each Clear method hands a freshly built instance to
    /// XmlFile.CopyProperties, so those initializers are also the reset values; the pH block puts
    /// its ChannelSource back after the copy. ProgramSettings clears and loads through CopyFrom,
    /// which then reassigns SystemAlarms so that the alarms it now holds get this object as Owner.
    /// Setting an alarm's action or source raises OnDataChanged with the property's name, and so
    /// does changing a relay or digital-output flag to a different value. The SystemAlarms getter
    /// returns a copy of the array whose elements are the same held alarms.
    /// </summary>
    public interface IProgramSettings
    {
        UnitType FlowUnit { get; }
        UnitType LevelUnit { get; }
        UnitType TemperatureUnit { get; }
        UnitType VelocityUnit { get; }
        string GetXMLString();
    }

    public interface IInstrumentProgramSettings
    {
        FloDarTemplate[] FloDarSettings { get; }
    }

    public interface ILogChannel
    {
        ChannelType LogChannelParameter { get; }
        ChannelSourceType LogChannelSource { get; }
        SensorType LogChannelSensor { get; }
        LoggingIntervalType LogChannelPrimaryInterval { get; }
        LoggingIntervalType LogChannelSecondaryInterval { get; }
        UnitType Unit { get; }
    }

    public interface IChannelAlarm
    {
        AlarmActionType AlarmActionType { get; }
        ChannelAlarmTriggerType AlarmTriggerType { get; }
        float AlarmTriggerValue { get; }
        float AlarmDeadbandValue { get; }
        int AlarmRateOfChangeMinutes { get; }
    }

    public interface ISystemAlarm
    {
        AlarmActionType AlarmAction { get; set; }
        SystemAlarmSourceType AlarmSource { get; set; }
    }

    public interface IAnalogInputSettings
    {
        bool Type { get; }
        float LowProcessValue { get; }
        float HighProcessValue { get; }
        LoopScaleType LoopScale { get; }
        float PulseWidth { get; }
        float PulseFlowVolume { get; }
        UnitType PulseVolumeUnit { get; }
    }

    public interface ITotalizerSettings
    {
        bool IsPort1Enable { get; set; }
        bool IsPort2Enable { get; set; }
        bool IsPort3Enable { get; set; }
        bool IsPort4Enable { get; set; }
        bool IsInternalAIEnable { get; set; }
        bool IsIO9000AI1Enable { get; set; }
        bool IsIO9000AI2Enable { get; set; }
        bool IsMechanicalTotalizerEnable { get; set; }
        UnitType Port1DisplayUnit { get; set; }
        UnitType Port2DisplayUnit { get; set; }
        UnitType Port3DisplayUnit { get; set; }
        UnitType Port4DisplayUnit { get; set; }
        UnitType InternalAIDisplayUnit { get; set; }
        UnitType IO9000AI1DisplayUnit { get; set; }
        UnitType IO9000AI2DisplayUnit { get; set; }
        TotalizerScalingFactorType Port1ScalingFactor { get; set; }
        TotalizerScalingFactorType Port2ScalingFactor { get; set; }
        TotalizerScalingFactorType Port3ScalingFactor { get; set; }
        TotalizerScalingFactorType Port4ScalingFactor { get; set; }
        TotalizerScalingFactorType InternalAIScalingFactor { get; set; }
        TotalizerScalingFactorType IO9000AI1ScalingFactor { get; set; }
        TotalizerScalingFactorType IO9000AI2ScalingFactor { get; set; }
        MechanicalTotalizerFlowSourceType MechanicalTotalizerFlowSource { get; set; }
        UnitType MechanicalTotalizerUnit { get; set; }
        float MechanicalTotalizerVolumePerPulse { get; set; }
        int MechanicalTotalizerPulseWidth { get; set; }
        int MechanicalTotalizerDelayBetweenPulses { get; set; }
    }

    public interface IFlowSettings
    {
        int PrimaryDeviceId { get; set; }
        byte PrimaryDeviceArgumentCount { get; }
        float MaxLevel { get; set; }
        byte TableRowCount { get; }
        byte TableColumnCount { get; }
        UnitType FlowTotalizerUnit { get; set; }
        VelocityInputSourceType VelocityInputSource { get; set; }
        float GetPrimaryDeviceArgumentValue(byte index);
        void SetPrimaryDeviceArgumentValue(byte index, float value);
        float GetTableValue(byte column, byte row);
        void SetTableValue(byte column, byte row, float value);
        void Clear();
    }

    public interface IFloDarSettings
    {
        bool IsSurchargeLevelAutoCalibrationEnabled { get; set; }
        bool IsSvsSensorReversed { get; set; }
        float LevelCalibration { get; set; }
        MedianFilterSizeType LevelMedianFilter { get; set; }
        float LowLevelCutout { get; set; }
        float MaximumFftLimit { get; set; }
        float MaximumVelocityCutout { get; set; }
        float MinimumFftLimit { get; set; }
        float MinimumVelocityCutout { get; set; }
        ushort Noh { get; set; }
        byte Nol { get; set; }
        float Nos1Maximum { get; set; }
        float Nos1Minimum { get; set; }
        float Nos2Maximum { get; set; }
        float Nos2Minimum { get; set; }
        float Pmr1Maximum { get; set; }
        float Pmr1Minimum { get; set; }
        float Pmr2Maximum { get; set; }
        float Pmr2Minimum { get; set; }
        float SedimentHeight { get; set; }
        float SensorHeight { get; set; }
        float SiteMultiplier { get; set; }
        float SubstituteVelocity { get; set; }
        float SurchargeLevelAutoCalMaximum { get; set; }
        float SurchargeLevelAutoCalMinimum { get; set; }
        float SurchargeLevelCalibration { get; set; }
        float SurchargeLevelStabilityVariance { get; set; }
        float SurchargeLevelTrigger { get; set; }
        byte SurchargeLevelTriggerCount { get; set; }
        float SurchargeVelocityMultiplier { get; set; }
        float SvsConductivityTrigger { get; set; }
        FloDarSvsSourceType SvsSource { get; set; }
        float SvsSwitchoverDistance { get; set; }
        float SvsTurnOnDistance { get; set; }
        FloDarUltrasonicSensorType UltrasonicSensor { get; set; }
        MedianFilterSizeType VelocityMedianFilter { get; set; }
        FloDarVelocityMethodType VelocityMethod { get; set; }
        void Clear();
    }

    public interface IAv9000Settings
    {
        Av9000ApplicationPresetType ApplicationPreset { get; set; }
        ushort DelayTime { get; set; }
        Av9000DiagnosticsModeType DiagnosticsMode { get; set; }
        bool DisableDrive { get; set; }
        ushort DopplerMaximumVelocity { get; set; }
        ushort DopplerMinimumVelocity { get; set; }
        ushort FftAverageCountScale3 { get; set; }
        ushort FftAverageCountScale4 { get; set; }
        ushort FftAverageCountScale5 { get; set; }
        bool IsAlternateWindowEnabled { get; set; }
        bool IsAutoSmoothingEnabled { get; set; }
        bool IsDifferentialClockEnabled { get; set; }
        bool IsDspClockOutEnabled { get; set; }
        bool IsHighFrequencyRejectEnabled { get; set; }
        bool IsIsoBinRejectEnabled { get; set; }
        bool IsLevelAverageFilterEnabled { get; set; }
        bool IsLevelMedianFilterEnabled { get; set; }
        bool IsLowFrequencyRejectEnabled { get; set; }
        bool IsLowLevelCutoutEnabled { get; set; }
        bool IsManualGainEnabled { get; set; }
        bool IsRepeatAutoRangeEnabled { get; set; }
        bool IsSingleScaleReportingEnabled { get; set; }
        bool IsVelocityAverageFilterEnabled { get; set; }
        bool IsVelocityCheckingEnabled { get; set; }
        bool IsVelocityMedianFilterEnabled { get; set; }
        bool IsWideCarrierNotchEnabled { get; set; }
        byte LevelAverages { get; set; }
        float LevelCalibration { get; set; }
        MedianFilterSizeType LevelMedianFilter { get; set; }
        float LowLevelCutout { get; set; }
        Av9000QualityParameterType QualityParameter { get; set; }
        byte RepeatCount { get; set; }
        bool ReversedSensor { get; set; }
        byte Salinity { get; set; }
        Av9000ScaleSelectType ScaleSelect { get; set; }
        float SedimentHeight { get; set; }
        float SensorOffset { get; set; }
        bool SetNegativeVelocityToZero { get; set; }
        float SiteMultiplier { get; set; }
        float SubstituteVelocity { get; set; }
        Av9000TargetSetsType TargetSets { get; set; }
        float ThresholdingMarginScale3 { get; set; }
        float ThresholdingMarginScale4 { get; set; }
        float ThresholdingMarginScale5 { get; set; }
        sbyte VelocityHeadroom { get; set; }
        MedianFilterSizeType VelocityMedianFilter { get; set; }
        void Clear();
    }

    public interface IBl9000Settings
    {
        BubblerRateType BubblerRate { get; set; }
        bool IsPurgeEnabled { get; set; }
        float LevelAdjust { get; set; }
        float LevelCalibration { get; set; }
        byte PurgeRate { get; set; }
        float Sediment { get; set; }
        float SensorOffset { get; set; }
        void Clear();
    }

    public interface IFloTote3Settings
    {
        float BadVelocityMaximum { get; set; }
        float BadVelocityMinimum { get; set; }
        float LevelCalibration { get; set; }
        MedianFilterSizeType LevelMedianFilter { get; set; }
        float LowLevelCutout { get; set; }
        byte NumberOfSamples { get; set; }
        float SedimentHeight { get; set; }
        float SensorOffset { get; set; }
        float SiteCoefficient { get; set; }
        float SubstituteVelocity { get; set; }
        MedianFilterSizeType VelocityMedianFilter { get; set; }
        void Clear();
    }

    public interface IUs9000Settings
    {
        Us9000GainProfileType GainProfile { get; set; }
        byte InputRejectionFilterLower { get; set; }
        byte InputRejectionFilterSize { get; set; }
        byte InputRejectionFilterUpper { get; set; }
        MedianFilterSizeType LevelMedianFilter { get; set; }
        float LevelOffset { get; set; }
        float MaximumDistance { get; set; }
        float MinimumDistance { get; set; }
        byte NumberOfHolds { get; set; }
        byte SampleRate { get; set; }
        float SedimentHeight { get; set; }
        Us9000SensorType SensorType { get; set; }
        byte TransmitPower { get; set; }
        float ZeroLevelDistance { get; set; }
        void Clear();
    }

    public interface IpHSensorSettings
    {
        pHAcFrequencyType AcFrequency { get; set; }
        ChannelSourceType ChannelSource { get; }
        pHPowerModeType PowerMode { get; set; }
        void Clear();
    }

    public class LogChannel : ILogChannel
    {
        public ChannelType LogChannelParameter { get; set; }
        public ChannelSourceType LogChannelSource { get; set; }
        public SensorType LogChannelSensor { get; set; }
        public LoggingIntervalType LogChannelPrimaryInterval { get; set; }
        public LoggingIntervalType LogChannelSecondaryInterval { get; set; }
        public UnitType Unit { get; set; }

        public void Clear()
        {
            XmlFile.CopyProperties(new LogChannel(), this);
        }
    }

    public class ChannelAlarm : IChannelAlarm
    {
        [XmlIgnore]
        public LogChannelSourceType AlarmSource { get; set; } = LogChannelSourceType.NotInstalled;

        /// <summary>AlarmSource as its number in the XML: a slot number has no enum name.</summary>
        [XmlElement("AlarmSource")]
        public int AlarmSourceNumber
        {
            get { return (int)this.AlarmSource; }
            set { this.AlarmSource = (LogChannelSourceType)value; }
        }

        public AlarmActionType AlarmActionType { get; set; }
        public ChannelAlarmTriggerType AlarmTriggerType { get; set; }
        public float AlarmTriggerValue { get; set; }
        public float AlarmDeadbandValue { get; set; }
        public int AlarmRateOfChangeMinutes { get; set; }
    }

    public class SystemAlarm : ISystemAlarm
    {
        private AlarmActionType alarmAction;
        private SystemAlarmSourceType alarmSource = SystemAlarmSourceType.NotConfigured;

        public AlarmActionType AlarmAction
        {
            get { return this.alarmAction; }
            set { this.alarmAction = value; this.Owner?.RaiseDataChanged(this, "AlarmAction"); }
        }

        public SystemAlarmSourceType AlarmSource
        {
            get { return this.alarmSource; }
            set { this.alarmSource = value; this.Owner?.RaiseDataChanged(this, "AlarmSource"); }
        }

        [XmlIgnore]
        internal ProgramSettings Owner { get; set; }
    }

    /// <summary>The recipients of alarm messages.</summary>
    public class AlarmRecipients
    {
    }

    public class PortSettings
    {
        public BaudRateType BaudRate { get; set; } = BaudRateType.Baud115200;
        public BaudRateType MaxBaudRate { get; set; } = BaudRateType.Baud115200;
        public ushort MaxResponseTime { get; set; }
        public ushort MinResponseTime { get; set; }
        public ParityType Parity { get; set; }
        public CommProtocol ProtocolType { get; set; }
        public EndianOrderType RegisterOrder { get; set; }

        public void Clear()
        {
            XmlFile.CopyProperties(new PortSettings(), this);
        }
    }

    public class AnalogInput : IAnalogInputSettings
    {
        public bool IsEnabled { get; set; }
        public bool Type { get; set; }
        /// <summary>Level, the general tab's first analog-input type, until a program sets another.</summary>
        public ChannelType ParameterType { get; set; } = ChannelType.LevelMain;
        public float LowProcessValue { get; set; }
        public float HighProcessValue { get; set; }
        public LoopScaleType LoopScale { get; set; }
        public float PulseWidth { get; set; }
        public float PulseFlowVolume { get; set; }
        public UnitType PulseVolumeUnit { get; set; }
    }

    public class AnalogOutput
    {
        public bool IsEnabled { get; set; }

        [XmlIgnore]
        public LogChannelSourceType LogChannelSource { get; set; } = LogChannelSourceType.Disabled;

        /// <summary>LogChannelSource as its number in the XML: a slot number has no enum name.</summary>
        [XmlElement("LogChannelSource")]
        public int LogChannelSourceNumber
        {
            get { return (int)this.LogChannelSource; }
            set { this.LogChannelSource = (LogChannelSourceType)value; }
        }

        public LoopPowerType LoopPower { get; set; }
        public LoopScaleType LoopScale { get; set; }
        public float LowProcessValue { get; set; }
        public float HighProcessValue { get; set; }
        public float ErrorLoopValue { get; set; }
    }

    public class DigitalInput
    {
        public bool IsEnabled { get; set; }
        public DigitalInputTriggerType Trigger { get; set; }
    }

    public class TotalizerTemplate : ITotalizerSettings
    {
        public bool IsPort1Enable { get; set; }
        public bool IsPort2Enable { get; set; }
        public bool IsPort3Enable { get; set; }
        public bool IsPort4Enable { get; set; }
        public bool IsInternalAIEnable { get; set; }
        public bool IsIO9000AI1Enable { get; set; }
        public bool IsIO9000AI2Enable { get; set; }
        public bool IsMechanicalTotalizerEnable { get; set; }
        public UnitType Port1DisplayUnit { get; set; }
        public UnitType Port2DisplayUnit { get; set; }
        public UnitType Port3DisplayUnit { get; set; }
        public UnitType Port4DisplayUnit { get; set; }
        public UnitType InternalAIDisplayUnit { get; set; }
        public UnitType IO9000AI1DisplayUnit { get; set; }
        public UnitType IO9000AI2DisplayUnit { get; set; }
        public TotalizerScalingFactorType Port1ScalingFactor { get; set; }
        public TotalizerScalingFactorType Port2ScalingFactor { get; set; }
        public TotalizerScalingFactorType Port3ScalingFactor { get; set; }
        public TotalizerScalingFactorType Port4ScalingFactor { get; set; }
        public TotalizerScalingFactorType InternalAIScalingFactor { get; set; }
        public TotalizerScalingFactorType IO9000AI1ScalingFactor { get; set; }
        public TotalizerScalingFactorType IO9000AI2ScalingFactor { get; set; }
        public MechanicalTotalizerFlowSourceType MechanicalTotalizerFlowSource { get; set; }
        public UnitType MechanicalTotalizerUnit { get; set; }
        public float MechanicalTotalizerVolumePerPulse { get; set; }
        public int MechanicalTotalizerPulseWidth { get; set; }
        public int MechanicalTotalizerDelayBetweenPulses { get; set; }
    }

    public class FlowTemplate : IFlowSettings
    {
        public const int ArgumentCount = 5;
        public const int RowCount = 32;
        public const int ColumnCount = 2;

        public FlowTemplate()
        {
            this.PrimaryDeviceArguments = new float[ArgumentCount];
            this.Table = new float[ColumnCount * RowCount];
        }

        // A new or cleared program is Level Only (PrimaryDeviceType.LevelOnlyStd), which every device list offers.
        public int PrimaryDeviceId { get; set; } = 94;
        public float MaxLevel { get; set; } = 10f;
        public UnitType FlowTotalizerUnit { get; set; }
        public VelocityInputSourceType VelocityInputSource { get; set; }
        public float[] PrimaryDeviceArguments { get; set; }
        public float[] Table { get; set; }

        [XmlIgnore]
        public byte PrimaryDeviceArgumentCount { get { return ArgumentCount; } }
        [XmlIgnore]
        public byte TableRowCount { get { return RowCount; } }
        [XmlIgnore]
        public byte TableColumnCount { get { return ColumnCount; } }

        public float GetPrimaryDeviceArgumentValue(byte index) { return this.PrimaryDeviceArguments[index]; }
        public void SetPrimaryDeviceArgumentValue(byte index, float value) { this.PrimaryDeviceArguments[index] = value; }
        public float GetTableValue(byte column, byte row) { return this.Table[column * RowCount + row]; }
        public void SetTableValue(byte column, byte row, float value) { this.Table[column * RowCount + row] = value; }

        public void Clear()
        {
            XmlFile.CopyProperties(new FlowTemplate(), this);
        }
    }

    public class FloDarTemplate : IFloDarSettings
    {
        public bool IsSurchargeLevelAutoCalibrationEnabled { get; set; }
        public bool IsSvsSensorReversed { get; set; }
        public float LevelCalibration { get; set; }
        public MedianFilterSizeType LevelMedianFilter { get; set; }
        public float LowLevelCutout { get; set; }
        public float MaximumFftLimit { get; set; } = 20f;
        public float MaximumVelocityCutout { get; set; } = 20f;
        public float MinimumFftLimit { get; set; } = 0.06f;
        public float MinimumVelocityCutout { get; set; } = 0.06f;
        public ushort Noh { get; set; }
        public byte Nol { get; set; }
        public float Nos1Maximum { get; set; } = 99.99f;
        public float Nos1Minimum { get; set; }
        public float Nos2Maximum { get; set; } = 99.99f;
        public float Nos2Minimum { get; set; }
        public float Pmr1Maximum { get; set; } = 99.99f;
        public float Pmr1Minimum { get; set; }
        public float Pmr2Maximum { get; set; } = 99.99f;
        public float Pmr2Minimum { get; set; }
        public float SedimentHeight { get; set; }
        public float SensorHeight { get; set; }
        public float SiteMultiplier { get; set; }
        public float SubstituteVelocity { get; set; }
        public float SurchargeLevelAutoCalMaximum { get; set; }
        public float SurchargeLevelAutoCalMinimum { get; set; }
        public float SurchargeLevelCalibration { get; set; }
        public float SurchargeLevelStabilityVariance { get; set; }
        public float SurchargeLevelTrigger { get; set; }
        public byte SurchargeLevelTriggerCount { get; set; }
        public float SurchargeVelocityMultiplier { get; set; }
        public float SvsConductivityTrigger { get; set; }
        public FloDarSvsSourceType SvsSource { get; set; }
        public float SvsSwitchoverDistance { get; set; }
        public float SvsTurnOnDistance { get; set; }
        public FloDarUltrasonicSensorType UltrasonicSensor { get; set; }
        public MedianFilterSizeType VelocityMedianFilter { get; set; }
        public FloDarVelocityMethodType VelocityMethod { get; set; }

        public void Clear()
        {
            XmlFile.CopyProperties(new FloDarTemplate(), this);
        }
    }

    public class Av9000Template : IAv9000Settings
    {
        public Av9000ApplicationPresetType ApplicationPreset { get; set; }
        public ushort DelayTime { get; set; }
        public Av9000DiagnosticsModeType DiagnosticsMode { get; set; }
        public bool DisableDrive { get; set; }
        public ushort DopplerMaximumVelocity { get; set; }
        public ushort DopplerMinimumVelocity { get; set; }
        public ushort FftAverageCountScale3 { get; set; } = 1;
        public ushort FftAverageCountScale4 { get; set; } = 1;
        public ushort FftAverageCountScale5 { get; set; } = 1;
        public bool IsAlternateWindowEnabled { get; set; }
        public bool IsAutoSmoothingEnabled { get; set; }
        public bool IsDifferentialClockEnabled { get; set; }
        public bool IsDspClockOutEnabled { get; set; }
        public bool IsHighFrequencyRejectEnabled { get; set; }
        public bool IsIsoBinRejectEnabled { get; set; }
        public bool IsLevelAverageFilterEnabled { get; set; }
        public bool IsLevelMedianFilterEnabled { get; set; }
        public bool IsLowFrequencyRejectEnabled { get; set; }
        public bool IsLowLevelCutoutEnabled { get; set; }
        public bool IsManualGainEnabled { get; set; }
        public bool IsRepeatAutoRangeEnabled { get; set; }
        public bool IsSingleScaleReportingEnabled { get; set; }
        public bool IsVelocityAverageFilterEnabled { get; set; }
        public bool IsVelocityCheckingEnabled { get; set; }
        public bool IsVelocityMedianFilterEnabled { get; set; }
        public bool IsWideCarrierNotchEnabled { get; set; }
        public byte LevelAverages { get; set; }
        public float LevelCalibration { get; set; }
        public MedianFilterSizeType LevelMedianFilter { get; set; }
        public float LowLevelCutout { get; set; }
        public Av9000QualityParameterType QualityParameter { get; set; }
        public byte RepeatCount { get; set; } = 1;
        public bool ReversedSensor { get; set; }
        public byte Salinity { get; set; }
        public Av9000ScaleSelectType ScaleSelect { get; set; }
        public float SedimentHeight { get; set; }
        public float SensorOffset { get; set; }
        public bool SetNegativeVelocityToZero { get; set; }
        public float SiteMultiplier { get; set; }
        public float SubstituteVelocity { get; set; }
        public Av9000TargetSetsType TargetSets { get; set; }
        public float ThresholdingMarginScale3 { get; set; }
        public float ThresholdingMarginScale4 { get; set; }
        public float ThresholdingMarginScale5 { get; set; }
        public sbyte VelocityHeadroom { get; set; }
        public MedianFilterSizeType VelocityMedianFilter { get; set; }

        public void Clear()
        {
            XmlFile.CopyProperties(new Av9000Template(), this);
        }
    }

    public class Bl9000Template : IBl9000Settings
    {
        public BubblerRateType BubblerRate { get; set; } = BubblerRateType.BubbleEvery30Seconds;
        public bool IsPurgeEnabled { get; set; }
        public float LevelAdjust { get; set; }
        public float LevelCalibration { get; set; }
        public byte PurgeRate { get; set; } = 5;
        public float Sediment { get; set; }
        public float SensorOffset { get; set; }

        public void Clear()
        {
            XmlFile.CopyProperties(new Bl9000Template(), this);
        }
    }

    public class FloTote3Template : IFloTote3Settings
    {
        public float BadVelocityMaximum { get; set; }
        public float BadVelocityMinimum { get; set; }
        public float LevelCalibration { get; set; }
        public MedianFilterSizeType LevelMedianFilter { get; set; }
        public float LowLevelCutout { get; set; }
        public byte NumberOfSamples { get; set; } = 1;
        public float SedimentHeight { get; set; }
        public float SensorOffset { get; set; }
        public float SiteCoefficient { get; set; } = 0.01f;
        public float SubstituteVelocity { get; set; }
        public MedianFilterSizeType VelocityMedianFilter { get; set; }

        public void Clear()
        {
            XmlFile.CopyProperties(new FloTote3Template(), this);
        }
    }

    public class Us9000Template : IUs9000Settings
    {
        public Us9000GainProfileType GainProfile { get; set; }
        public byte InputRejectionFilterLower { get; set; }
        public byte InputRejectionFilterSize { get; set; } = 5;
        public byte InputRejectionFilterUpper { get; set; }
        public MedianFilterSizeType LevelMedianFilter { get; set; }
        public float LevelOffset { get; set; }
        public float MaximumDistance { get; set; } = 120f;
        public float MinimumDistance { get; set; } = 6f;
        public byte NumberOfHolds { get; set; }
        public byte SampleRate { get; set; } = 1;
        public float SedimentHeight { get; set; }
        public Us9000SensorType SensorType { get; set; }
        public byte TransmitPower { get; set; } = 20;
        public float ZeroLevelDistance { get; set; }

        public void Clear()
        {
            XmlFile.CopyProperties(new Us9000Template(), this);
        }
    }

    public class PhSensorTemplate : IpHSensorSettings
    {
        public pHAcFrequencyType AcFrequency { get; set; }
        public ChannelSourceType ChannelSource { get; set; }
        public pHPowerModeType PowerMode { get; set; }

        public void Clear()
        {
            ChannelSourceType source = this.ChannelSource;
            XmlFile.CopyProperties(new PhSensorTemplate(), this);
            this.ChannelSource = source;
        }
    }

    /// <summary>The log channels, indexed by number or by the alarm source that names one.</summary>
    public class LogChannelList : List<LogChannel>
    {
        public LogChannel this[LogChannelSourceType source]
        {
            get { return this[(int)source]; }
        }
    }

    /// <summary>
    /// The logger's program template: units, log channels, alarms, inputs and outputs, and the
    /// settings of the sensor on each of the four ports.
    /// </summary>
    public class ProgramSettings : IProgramSettings, IInstrumentProgramSettings
    {
        public const int LogChannelCount = 32;
        public const int ChannelAlarmCount = 32;
        public const int SystemAlarmCount = 32;
        public const int PortCount = 4;

        private bool isInternalAcRelay1Enabled;
        private bool isInternalAcRelay2Enabled;
        private bool isInternalDigitalOutput1Enabled;
        private bool isInternalDigitalOutput2Enabled;
        private bool isIo9000AcRelay1Enabled;
        private bool isIo9000AcRelay2Enabled;
        private bool isIo9000AcRelay3Enabled;
        private bool isIo9000AcRelay4Enabled;
        private bool isIo9000DigitalOutput1Enabled;
        private bool isIo9000DigitalOutput2Enabled;
        private bool isIo9000DigitalOutput3Enabled;
        private bool isIo9000DigitalOutput4Enabled;
        private SystemAlarm[] systemAlarms;

        public ProgramSettings()
        {
            this.LogChannels = new LogChannelList();
            this.LogChannels.AddRange(Enumerable.Range(0, LogChannelCount).Select(i => new LogChannel()));
            this.ChannelAlarms = Enumerable.Range(0, ChannelAlarmCount).Select(i => new ChannelAlarm()).ToArray();
            this.SystemAlarms = Enumerable.Range(0, SystemAlarmCount).Select(i => new SystemAlarm()).ToArray();
            this.AlarmRecipients = new AlarmRecipients();
            this.SystemAlarmRecipients = new AlarmRecipients();
            this.TotalizerSettings = new TotalizerTemplate();
            this.InternalAnalogInputSettings = new AnalogInput();
            this.Io9000AnalogInputSettings = new[] { new AnalogInput(), new AnalogInput() };
            this.InternalAnalogOutputSettings = new[] { new AnalogOutput() };
            this.Io9000AnalogOutputSettings = new[] { new AnalogOutput(), new AnalogOutput() };
            this.InternalDigitalInputSettings = new[] { new DigitalInput(), new DigitalInput() };
            this.Io9000DigitalInputSettings = new[] { new DigitalInput(), new DigitalInput(), new DigitalInput(), new DigitalInput() };
            this.FlowSettings = Enumerable.Range(0, PortCount).Select(i => new FlowTemplate()).ToArray();
            this.FloDarSettings = Enumerable.Range(0, PortCount).Select(i => new FloDarTemplate()).ToArray();
            this.Av9000Settings = Enumerable.Range(0, PortCount).Select(i => new Av9000Template()).ToArray();
            this.Bl9000Settings = Enumerable.Range(0, PortCount).Select(i => new Bl9000Template()).ToArray();
            this.FloTote3Settings = Enumerable.Range(0, PortCount).Select(i => new FloTote3Template()).ToArray();
            this.Us9000Settings = Enumerable.Range(0, PortCount).Select(i => new Us9000Template()).ToArray();
            this.PHSensorSettings = Enumerable.Range(0, PortCount)
                .Select(i => new PhSensorTemplate { ChannelSource = ChannelSourceType.Port1 + i }).ToArray();
            this.Port1DisplayEndTime = this.Port2DisplayEndTime = this.Port3DisplayEndTime = this.Port4DisplayEndTime = Y2KTime.Y2K;
        }

        /// <summary>Raised with the name of the setting changed, by this object or one of its alarms.</summary>
        public event EventHandler<DataChangedEventArgs> OnDataChanged;

        public UnitType FlowUnit { get; set; }
        public UnitType LevelUnit { get; set; }
        public UnitType VelocityUnit { get; set; }
        public UnitType TemperatureUnit { get; set; }
        public UnitType RainUnit { get; set; }
        public UnitType RainTotalizerUnit { get; set; }
        public UnitType FlowVolumeUnit { get; set; }
        public UnitType FlowPaceUnit { get; set; }
        public UnitType PowerSupplyUnit { get; set; }
        public FlowSourceType FlowPaceSource { get; set; }
        public float FlowPaceInterval { get; set; }
        public MemoryMode MemoryMode { get; set; }
        public bool ModemDisabled { get; set; }
        public CallInterval PrimaryServerCallInterval { get; set; }
        public CallInterval SecondaryServerCallInterval { get; set; }

        /// <summary>The connection of each sensor port (0 RS-232, 1 modem, 4 internal).</summary>
        public int Port1 { get; set; }
        public int Port2 { get; set; }
        public int Port3 { get; set; }
        public int Port4 { get; set; }
        public SensorType Port1SensorType { get; set; }
        public SensorType Port2SensorType { get; set; }
        public SensorType Port3SensorType { get; set; }
        public SensorType Port4SensorType { get; set; }

        /// <summary>Minutes of sensor diagnostics logging per port, until the end time.</summary>
        public int Port1DisplayTime { get; set; }
        public int Port2DisplayTime { get; set; }
        public int Port3DisplayTime { get; set; }
        public int Port4DisplayTime { get; set; }
        public DateTime Port1DisplayEndTime { get; set; }
        public DateTime Port2DisplayEndTime { get; set; }
        public DateTime Port3DisplayEndTime { get; set; }
        public DateTime Port4DisplayEndTime { get; set; }

        [XmlIgnore]
        public LogChannelList LogChannels { get; set; }

        /// <summary>The log channels as saved (a list property would be appended to on load).</summary>
        [XmlArray("LogChannels")]
        public LogChannel[] LogChannelArray
        {
            get { return this.LogChannels.ToArray(); }
            set { this.LogChannels = new LogChannelList(); this.LogChannels.AddRange(value); }
        }
        public ChannelAlarm[] ChannelAlarms { get; set; }

        /// <summary>
        /// Each read gives a new array of the same alarms: the callers clear what they read (Array.Clear) and then
        /// set the alarms' members through a later read.
        /// </summary>
        public SystemAlarm[] SystemAlarms
        {
            get { return (SystemAlarm[])this.systemAlarms.Clone(); }
            set
            {
                this.systemAlarms = value;
                foreach (var alarm in value)
                {
                    alarm.Owner = this;
                }
            }
        }

        public AlarmRecipients AlarmRecipients { get; set; }
        public AlarmRecipients SystemAlarmRecipients { get; set; }
        public TotalizerTemplate TotalizerSettings { get; set; }
        public AnalogInput InternalAnalogInputSettings { get; set; }
        public AnalogInput[] Io9000AnalogInputSettings { get; set; }
        public AnalogOutput[] InternalAnalogOutputSettings { get; set; }
        public AnalogOutput[] Io9000AnalogOutputSettings { get; set; }
        public DigitalInput[] InternalDigitalInputSettings { get; set; }
        public DigitalInput[] Io9000DigitalInputSettings { get; set; }
        public DigitalInputPowerSourceType InternalDigitalInputPowerSourceType { get; set; }
        public DigitalInputPowerSourceType Io9000DigitalInputPowerSourceType { get; set; }

        /// <summary>The sensor settings of ports 1..4 (index 0..3).</summary>
        public FlowTemplate[] FlowSettings { get; set; }
        public FloDarTemplate[] FloDarSettings { get; set; }
        public Av9000Template[] Av9000Settings { get; set; }
        public Bl9000Template[] Bl9000Settings { get; set; }
        public FloTote3Template[] FloTote3Settings { get; set; }
        public Us9000Template[] Us9000Settings { get; set; }
        public PhSensorTemplate[] PHSensorSettings { get; set; }

        public bool IsInternalAcRelay1Enabled { get { return this.isInternalAcRelay1Enabled; } set { this.Set(ref this.isInternalAcRelay1Enabled, value); } }
        public bool IsInternalAcRelay2Enabled { get { return this.isInternalAcRelay2Enabled; } set { this.Set(ref this.isInternalAcRelay2Enabled, value); } }
        public bool IsInternalDigitalOutput1Enabled { get { return this.isInternalDigitalOutput1Enabled; } set { this.Set(ref this.isInternalDigitalOutput1Enabled, value); } }
        public bool IsInternalDigitalOutput2Enabled { get { return this.isInternalDigitalOutput2Enabled; } set { this.Set(ref this.isInternalDigitalOutput2Enabled, value); } }
        public bool IsIo9000AcRelay1Enabled { get { return this.isIo9000AcRelay1Enabled; } set { this.Set(ref this.isIo9000AcRelay1Enabled, value); } }
        public bool IsIo9000AcRelay2Enabled { get { return this.isIo9000AcRelay2Enabled; } set { this.Set(ref this.isIo9000AcRelay2Enabled, value); } }
        public bool IsIo9000AcRelay3Enabled { get { return this.isIo9000AcRelay3Enabled; } set { this.Set(ref this.isIo9000AcRelay3Enabled, value); } }
        public bool IsIo9000AcRelay4Enabled { get { return this.isIo9000AcRelay4Enabled; } set { this.Set(ref this.isIo9000AcRelay4Enabled, value); } }
        public bool IsIo9000DigitalOutput1Enabled { get { return this.isIo9000DigitalOutput1Enabled; } set { this.Set(ref this.isIo9000DigitalOutput1Enabled, value); } }
        public bool IsIo9000DigitalOutput2Enabled { get { return this.isIo9000DigitalOutput2Enabled; } set { this.Set(ref this.isIo9000DigitalOutput2Enabled, value); } }
        public bool IsIo9000DigitalOutput3Enabled { get { return this.isIo9000DigitalOutput3Enabled; } set { this.Set(ref this.isIo9000DigitalOutput3Enabled, value); } }
        public bool IsIo9000DigitalOutput4Enabled { get { return this.isIo9000DigitalOutput4Enabled; } set { this.Set(ref this.isIo9000DigitalOutput4Enabled, value); } }

        /// <summary>CRC of the settings as last loaded or saved.</summary>
        [XmlIgnore]
        public int BodyCrc { get; private set; }

        public LogChannel GetLogChannel(int index)
        {
            return this.LogChannels[index];
        }

        public void Clear()
        {
            this.CopyFrom(new ProgramSettings());
        }

        public string GetXMLString()
        {
            return XmlFile.ToXml(this);
        }

        public string GetXMLString(CultureInfo culture)
        {
            return this.GetXMLString();
        }

        public void SetXMLString(string xml)
        {
            this.CopyFrom(XmlFile.FromXml<ProgramSettings>(xml));
        }

        public void SetXMLString(CultureInfo culture, string xml)
        {
            this.SetXMLString(xml);
        }

        public void LoadFromStream(Stream stream)
        {
            this.CopyFrom(XmlFile.Load<ProgramSettings>(stream));
            this.BodyCrc = XmlFile.Crc(this);
        }

        public void SaveToStream(Stream stream)
        {
            XmlFile.Save(this, stream);
            this.BodyCrc = XmlFile.Crc(this);
        }

        /// <summary>Saves for the given program template version; this format is the same for every version.</summary>
        public void SaveToStream(Stream stream, byte version)
        {
            this.SaveToStream(stream);
        }

        public void SaveToFile(string fileName)
        {
            using (var stream = File.Create(fileName))
            {
                this.SaveToStream(stream);
            }
        }

        internal void RaiseDataChanged(object sender, string dataName)
        {
            this.OnDataChanged?.Invoke(sender, new DataChangedEventArgs(dataName));
        }

        private void CopyFrom(ProgramSettings source)
        {
            XmlFile.CopyProperties(source, this);
            this.SystemAlarms = this.SystemAlarms;
        }

        private void Set(ref bool field, bool value, [CallerMemberName] string name = null)
        {
            if (field != value)
            {
                field = value;
                this.RaiseDataChanged(this, name);
            }
        }
    }
}
