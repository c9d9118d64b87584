// Replaces the sensor diagnostic file log classes of the maker's instrument library MELMEDORModbus
// (namespace Modbus.Garlavia.FS950.FileLog), which is not available. Written from the callers in
// module 003; records are saved as the replacement's own XML (see XmlFile).
namespace Modbus.Garlavia.FS950.FileLog
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Serialization;
    using Modbus.Garlavia.AV9000.Diagnostics;
    using Modbus.Garlavia.FS950.Enumerations;

    /// <summary>The data set a sensor diagnostics sequence builds for one port.</summary>
    public enum FileLogDataSet
    {
        ProcessedSensorData1 = 0x0101,
        ProcessedSensorData2 = 0x0102,
        ProcessedSensorData3 = 0x0103,
        ProcessedSensorData4 = 0x0104,
        RawSensorData1 = 0x0201,
        RawSensorData2 = 0x0202,
        RawSensorData3 = 0x0203,
        RawSensorData4 = 0x0204,
    }

    public interface IRecordBodyBase
    {
    }

    public interface IFileLogRecord
    {
        FileLogRecordType RecordType { get; }
        ChannelSourceType DataSource { get; }
        DateTime RecordTime { get; }
        RecordBody RecordBody { get; }
        DateTime GetRecordDate(int timeZoneId);
        string ToXml(IFormatProvider formatProvider);
    }

    public interface IFloDarRecordBody
    {
        float ApplicationFirmwareVersion { get; }
        float BootFirmwareVersion { get; }
        string SerialNumber { get; }
        DateTime CalibrationTime { get; }
        float Level { get; }
        float Velocity { get; set; }
        float Flow { get; }
        float Temperature { get; }
        float Distance { get; set; }
        float MinimumDistance { get; set; }
        float MaximumDistance { get; set; }
        int NumberOfDistanceReadings { get; }
        float SurchargeLevel { get; }
        sbyte SurfaceVelocity { get; }
        float Nos { get; }
        float Pmr { get; }
        int FFTLowIndex { get; }
        int FFTHighIndex { get; }
        ushort[] FftData { get; }
    }

    public interface IAv9000RecordBody
    {
        string SerialNumber { get; }
        float FirmwareVersion { get; }
        float Level { get; }
        float Velocity { get; }
        float Flow { get; }
        float RawLevel { get; }
        float RawVelocity { get; }
        float RawTemperature { get; }
        float RawGain { get; }
        ushort MeasurementFlag { get; }
        byte BestScale { get; }
        ushort Bins { get; }
        DiagnosticFile DiagFile { get; }
    }

    public interface IBl9000RecordBody
    {
        string SerialNumber { get; }
        float ApplicationFirmwareVersion { get; }
        ushort InstrumentID { get; }
        int SensorType { get; }
        float Level { get; }
        float UncalibratedLevel { get; }
        float BubblerLevelGain { get; }
        float BubblerLevelOffset { get; }
        int BubblerUseVelocity { get; }
        float BubblerVelocity { get; }
        int LevelADCCount { get; }
        int TankPressureADCCount { get; }
        int LowPressure { get; }
        int PluggedBubbler { get; }
        DateTime LastCalibrationTime { get; }
    }

    public interface IFloTote3RecordBody
    {
        string SerialNumber { get; }
        float FirmwareVersion { get; }
        float HardwareVersion { get; }
        DateTime CalibrationTime { get; }
        float Level { get; }
        float RawLevel { get; }
        float Velocity { get; }
        float PointVelocity { get; }
        float Flow { get; }
        float Temperature { get; }
        float Conductivity { get; }
    }

    public interface IUs9000RecordBody
    {
        float FirmwareVersion { get; }
        Us9000SensorType SensorType { get; set; }
        float Level { get; }
        float Velocity { get; }
        float Flow { get; }
        float Temperature { get; }
        float ZeroLevelDistance { get; }
        float DistanceFiltered { get; }
        List<float> DistanceSubMeasurements { get; }
        bool EchoLoss { get; }
    }

    public enum pHBufferType
    {
        Standard,
        Custom,
    }

    public enum pHElectrodeState
    {
        Good,
        Aging,
        Replace,
    }

    public enum pHImpedanceStatus
    {
        Normal,
        Low,
        High,
    }

    public enum pHMeasurementType
    {
        pH,
        Orp,
    }

    public interface IpHRecordBody
    {
        string SerialNumber { get; }
        float ApplicationFirmwareVersion { get; }
        float MeasuredpHValue { get; }
        float MeasuredTemperature { get; }
        float MeasuredpHVoltage { get; }
        ushort FilterSize { get; }
        float pHSlope { get; }
        float pHOffset { get; }
        float ActElectrodeResistance { get; }
        float StdElectrodeResistance { get; }
        uint RawSensorAdcCounts { get; }
        uint RawTemperatureAdcCounts { get; }
        pHMeasurementType MeasurementType { get; }
        pHBufferType BufferType { get; }
        pHElectrodeState ElectrodeState { get; }
        pHAcFrequencyType AcFrequency { get; }
        pHImpedanceStatus ImpedanceStatus { get; }
        DateTime LastCalibrationDate { get; }
        float[] PHSubMeasurements { get; }
    }

    /// <summary>The body of a file log record; one class per sensor kind.</summary>
    [XmlInclude(typeof(FloDarRecordBody)), XmlInclude(typeof(Av9000RecordBody)), XmlInclude(typeof(BL9000RecordBody))]
    [XmlInclude(typeof(FloTote3RecordBody)), XmlInclude(typeof(Us9000RecordBody)), XmlInclude(typeof(PHRecordBody))]
    public abstract class RecordBody : IRecordBodyBase
    {
        public string SerialNumber { get; set; }
        public float Level { get; set; }
        public float Velocity { get; set; }
        public float Flow { get; set; }
        public float Temperature { get; set; }
    }

    public class FloDarRecordBody : RecordBody, IFloDarRecordBody
    {
        public float ApplicationFirmwareVersion { get; set; }
        public float BootFirmwareVersion { get; set; }
        public DateTime CalibrationTime { get; set; }
        public float Distance { get; set; }
        public float MinimumDistance { get; set; }
        public float MaximumDistance { get; set; }
        public int NumberOfDistanceReadings { get; set; }
        public float SurchargeLevel { get; set; }
        public sbyte SurfaceVelocity { get; set; }
        public float Nos { get; set; }
        public float Pmr { get; set; }
        public int FFTLowIndex { get; set; }
        public int FFTHighIndex { get; set; }
        public ushort[] FftData { get; set; }
    }

    public class Av9000RecordBody : RecordBody, IAv9000RecordBody
    {
        public float FirmwareVersion { get; set; }
        public float RawLevel { get; set; }
        public float RawVelocity { get; set; }
        public float RawTemperature { get; set; }
        public float RawGain { get; set; }
        public ushort MeasurementFlag { get; set; }
        public byte BestScale { get; set; }
        public ushort Bins { get; set; }
        public DiagnosticFile DiagFile { get; set; }
    }

    public class BL9000RecordBody : RecordBody, IBl9000RecordBody
    {
        public float ApplicationFirmwareVersion { get; set; }
        public ushort InstrumentID { get; set; }
        public int SensorType { get; set; }
        public float UncalibratedLevel { get; set; }
        public float BubblerLevelGain { get; set; }
        public float BubblerLevelOffset { get; set; }
        public int BubblerUseVelocity { get; set; }
        public float BubblerVelocity { get; set; }
        public int LevelADCCount { get; set; }
        public int TankPressureADCCount { get; set; }
        public int LowPressure { get; set; }
        public int PluggedBubbler { get; set; }
        public DateTime LastCalibrationTime { get; set; }
    }

    public class FloTote3RecordBody : RecordBody, IFloTote3RecordBody
    {
        public float FirmwareVersion { get; set; }
        public float HardwareVersion { get; set; }
        public DateTime CalibrationTime { get; set; }
        public float RawLevel { get; set; }
        public float PointVelocity { get; set; }
        public float Conductivity { get; set; }
    }

    public class Us9000RecordBody : RecordBody, IUs9000RecordBody
    {
        public float FirmwareVersion { get; set; }
        public Us9000SensorType SensorType { get; set; }
        public float ZeroLevelDistance { get; set; }
        public float DistanceFiltered { get; set; }
        public List<float> DistanceSubMeasurements { get; set; }
        public bool EchoLoss { get; set; }
    }

    public class PHRecordBody : RecordBody, IpHRecordBody
    {
        public float ApplicationFirmwareVersion { get; set; }
        public float MeasuredpHValue { get; set; }
        public float MeasuredTemperature { get; set; }
        public float MeasuredpHVoltage { get; set; }
        public ushort FilterSize { get; set; }
        public float pHSlope { get; set; }
        public float pHOffset { get; set; }
        public float ActElectrodeResistance { get; set; }
        public float StdElectrodeResistance { get; set; }
        public uint RawSensorAdcCounts { get; set; }
        public uint RawTemperatureAdcCounts { get; set; }
        public pHMeasurementType MeasurementType { get; set; }
        public pHBufferType BufferType { get; set; }
        public pHElectrodeState ElectrodeState { get; set; }
        public pHAcFrequencyType AcFrequency { get; set; }
        public pHImpedanceStatus ImpedanceStatus { get; set; }
        public DateTime LastCalibrationDate { get; set; }
        public float[] PHSubMeasurements { get; set; }
    }

    /// <summary>One file log (sensor diagnostics) record.</summary>
    public class FileLogRecord : IFileLogRecord, IRecordBodyBase
    {
        public FileLogRecordType RecordType { get; set; }
        public ChannelSourceType DataSource { get; set; }

        /// <summary>The logger's time of the record.</summary>
        public DateTime RecordTime { get; set; }

        public RecordBody RecordBody { get; set; }

        /// <summary>The record time; the logger keeps its records in its own time zone already.</summary>
        public DateTime GetRecordDate(int timeZoneId)
        {
            return this.RecordTime;
        }

        public string ToXml(IFormatProvider formatProvider)
        {
            return XmlFile.ToXml(this);
        }
    }

    /// <summary>The file log: the logger's sensor diagnostic records.</summary>
    public class FileLog
    {
        public FileLog()
        {
            this.Records = new FileLogRecord[0];
        }

        public FileLogRecord[] Records { get; set; }

        [XmlIgnore]
        public ushort BodyCrc { get; set; }

        /// <summary>Reads the single record of a port diagnostic data file.</summary>
        public static IFileLogRecord GetFileBody(Stream stream)
        {
            return XmlFile.Load<FileLogRecord>(stream);
        }
    }
}

namespace Modbus.Garlavia.FS950.ExtensionMethods
{
    using System;
    using System.Globalization;

    public static class XmlSerialization
    {
        public static T FromXml<T>(this string xml)
        {
            return XmlFile.FromXml<T>(xml);
        }
    }

    public static class EnumExtensions
    {
        /// <summary>The display name of an enumeration value (its name with underscores as spaces).</summary>
        public static string GetName(this Enum value, CultureInfo culture)
        {
            return value.ToString().Replace('_', ' ');
        }
    }
}
