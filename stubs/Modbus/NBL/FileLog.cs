// Replaces the FL900 sensor file log (namespace Modbus.Garlavia.NBL.FileLog) of the maker's instrument library
// MELMEDORModbus, which is not available: the sensor information records (one per sensor query) and the file
// log of a site file. Written from the callers in module 006. A record is stored in this replacement's own XML
// format (NBLXml), its root element named after its class; the record classes also serialize with XmlSerializer,
// which module 006 uses to keep them in its database.
namespace Modbus.Garlavia.NBL.FileLog
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using Modbus.Garlavia.AV9000.Diagnostics;

    public interface ISensorExtended
    {
        TNBLSensorTypes.eSensorTypeID GetSensorType(byte portNumber);
    }

    /// <summary>One sensor information record.</summary>
    public interface IFileBody
    {
        TFileLog.eRecordType RecordType { get; }
        DateTime Timestamp { get; set; }
        TNBLDataSource.eDataSourceID DataSource { get; set; }
    }

    public interface IFloDarBody : IFileBody
    {
        float ApplicationFirmwareVersion { get; set; }
        float BootFirmwareVersion { get; set; }
        DateTime? CalibrationDate { get; set; }
        string SerialNumber { get; set; }
        float Distance { get; set; }
        int DistanceReadingCount { get; set; }
        float MinDistance { get; set; }
        float MaxDistance { get; set; }
        List<ushort> FFTDataRecords { get; set; }
        int FFTLowIndex { get; set; }
        int FFTHighIndex { get; set; }
        float Flow { get; set; }
        float Level { get; set; }
        float NOS { get; set; }
        float PMR { get; set; }
        float SurchargeLevel { get; set; }
        float SurfaceVelocity { get; set; }
        float Temperature { get; set; }
        float Velocity { get; set; }
    }

    public interface IFloToteBody : IFileBody
    {
        DateTime? CalibrationDate { get; set; }
        float FirmwareVersion { get; set; }
        int HardwareVersion { get; set; }
        string SerialNumber { get; set; }
        float Conductivity { get; set; }
        float Flow { get; set; }
        float Level { get; set; }
        float RawLevel { get; set; }
        float PointVelocity { get; set; }
        float Temperature { get; set; }
        float Velocity { get; set; }
    }

    public interface IAV9000Body : IFileBody
    {
        float ApplicationFirmwareVersion { get; set; }
        string SerialNumber { get; set; }
        int BestScale { get; set; }
        int Quality { get; set; }
        float CalculatedFlow { get; set; }
        float CalculatedLevel { get; set; }
        float CalculatedVelocity { get; set; }
        float RawGain { get; set; }
        float RawLevel { get; set; }
        ushort RawMeasurementFlag { get; set; }
        float RawTemperature { get; set; }
        float RawVelocity { get; set; }
        DiagnosticFile DiagFile { get; set; }
    }

    public interface IUS9000Body : IFileBody
    {
        float DistanceFiltered { get; set; }
        List<float> DistanceSubMeasurements { get; set; }
        bool EchoLoss { get; set; }
        float FirmwareVersion { get; set; }
        US9000SensorType SensorType { get; set; }
        float Temperature { get; set; }
    }

    /// <summary>The sensor information records of a site file, and the reader of one record.</summary>
    public class TFileLog
    {
        public enum eRecordType
        {
            Flow_Doppler = 1, dtFloDarLog = 1,
            Flow_UFP = 2, dtFloToteLog = 2,
            AV9000 = 3, dtIM9000Log = 3,
            IM9001 = 4,
            US9000 = 5, dtUS9000Body = 5,
        }

        private static readonly Type[] BodyTypes = { typeof(TFloDarBody), typeof(TFloToteBody), typeof(TAV9000Body), typeof(TIM9001Body), typeof(US9000Body) };

        public TFileLog()
        {
            this.FileBodyList = new List<IFileBody>();
        }

        public List<IFileBody> FileBodyList { get; private set; }

        /// <summary>Reads one record; null when the stream holds none.</summary>
        public static IFileBody GetFileBody(Stream stream)
        {
            var element = NBLXml.Load(stream);
            return element == null ? null : FromXml(element);
        }

        internal static byte[] ToBytes(IFileBody body)
        {
            return NBLXml.ToBytes(body.GetType().Name, body);
        }

        internal byte[] ToBytes()
        {
            var root = new XElement("TFileLog", this.FileBodyList.Select(b => NBLXml.ToXml(b.GetType().Name, b)));
            return System.Text.Encoding.UTF8.GetBytes(root.ToString());
        }

        internal static TFileLog FromBytes(byte[] bytes)
        {
            var log = new TFileLog();
            var root = NBLXml.Load(bytes);
            if (root != null)
            {
                log.FileBodyList.AddRange(root.Elements().Select(FromXml).Where(b => b != null));
            }

            return log;
        }

        private static IFileBody FromXml(XElement element)
        {
            var type = BodyTypes.FirstOrDefault(t => t.Name == element.Name.LocalName);
            return type == null ? null : (IFileBody)NBLXml.FromXml(element, type);
        }
    }

    public class TFloDarBody : IFloDarBody
    {
        public TFloDarBody()
        {
            this.FFTDataRecords = new List<ushort>();
        }

        [XmlIgnore]
        public TFileLog.eRecordType RecordType
        {
            get { return TFileLog.eRecordType.Flow_Doppler; }
        }

        public DateTime Timestamp { get; set; }
        public TNBLDataSource.eDataSourceID DataSource { get; set; }
        public float ApplicationFirmwareVersion { get; set; }
        public float BootFirmwareVersion { get; set; }
        public DateTime? CalibrationDate { get; set; }
        public string SerialNumber { get; set; }
        public float Distance { get; set; }
        public int DistanceReadingCount { get; set; }
        public float MinDistance { get; set; }
        public float MaxDistance { get; set; }
        public List<ushort> FFTDataRecords { get; set; }
        public int FFTLowIndex { get; set; }
        public int FFTHighIndex { get; set; }
        public float Flow { get; set; }
        public float Level { get; set; }
        public float NOS { get; set; }
        public float PMR { get; set; }
        public float SurchargeLevel { get; set; }
        public float SurfaceVelocity { get; set; }
        public float Temperature { get; set; }
        public float Velocity { get; set; }
    }

    public class TFloToteBody : IFloToteBody
    {
        [XmlIgnore]
        public TFileLog.eRecordType RecordType
        {
            get { return TFileLog.eRecordType.Flow_UFP; }
        }

        public DateTime Timestamp { get; set; }
        public TNBLDataSource.eDataSourceID DataSource { get; set; }
        public DateTime? CalibrationDate { get; set; }
        public float FirmwareVersion { get; set; }
        public int HardwareVersion { get; set; }
        public string SerialNumber { get; set; }
        public float Conductivity { get; set; }
        public float Flow { get; set; }
        public float Level { get; set; }
        public float RawLevel { get; set; }
        public float PointVelocity { get; set; }
        public float Temperature { get; set; }
        public float Velocity { get; set; }
    }

    public class TAV9000Body : IAV9000Body
    {
        public TAV9000Body()
        {
            this.DiagFile = new DiagnosticFile();
        }

        [XmlIgnore]
        public TFileLog.eRecordType RecordType
        {
            get { return TFileLog.eRecordType.AV9000; }
        }

        public DateTime Timestamp { get; set; }
        public TNBLDataSource.eDataSourceID DataSource { get; set; }
        public float ApplicationFirmwareVersion { get; set; }
        public string SerialNumber { get; set; }
        public int BestScale { get; set; }
        public int Quality { get; set; }
        public float CalculatedFlow { get; set; }
        public float CalculatedLevel { get; set; }
        public float CalculatedVelocity { get; set; }
        public float RawGain { get; set; }
        public float RawLevel { get; set; }
        public ushort RawMeasurementFlag { get; set; }
        public float RawTemperature { get; set; }
        public float RawVelocity { get; set; }
        public DiagnosticFile DiagFile { get; set; }
    }

    public class TIM9001Body : IFileBody
    {
        [XmlIgnore]
        public TFileLog.eRecordType RecordType
        {
            get { return TFileLog.eRecordType.IM9001; }
        }

        public DateTime Timestamp { get; set; }
        public TNBLDataSource.eDataSourceID DataSource { get; set; }
        public float Level { get; set; }
    }

    public class US9000Body : IUS9000Body
    {
        public US9000Body()
        {
            this.DistanceSubMeasurements = new List<float>();
        }

        [XmlIgnore]
        public TFileLog.eRecordType RecordType
        {
            get { return TFileLog.eRecordType.US9000; }
        }

        public DateTime Timestamp { get; set; }
        public TNBLDataSource.eDataSourceID DataSource { get; set; }
        public float DistanceFiltered { get; set; }
        public List<float> DistanceSubMeasurements { get; set; }
        public bool EchoLoss { get; set; }
        public float FirmwareVersion { get; set; }
        public US9000SensorType SensorType { get; set; }
        public float Flow { get; set; }
        public float Level { get; set; }
        public float Temperature { get; set; }
        public float Velocity { get; set; }
        public float ZeroLevelDistance { get; set; }
    }
}
