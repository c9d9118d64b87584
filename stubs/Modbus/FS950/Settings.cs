// Replaces the general settings, manufacturing settings and instrument descriptor classes of the
// maker's instrument library MELMEDORModbus (FL1500 side), which is not available. Written from the
// callers in module 003; saved as the replacement's own XML (see XmlFile).
namespace Modbus.Garlavia.FS950.GeneralSettings
{
    using System.Globalization;
    using System.IO;
    using System.Xml.Serialization;
    using Modbus.Garlavia.FS950.Enumerations;

    public interface IGeneralSettings
    {
        string SiteId { get; }
        string Location { get; }
        bool Io9000Enabled { get; }
        byte ModbusAddress { get; }
        BaudRateType Rs485BaudRate { get; }
        ParityType Rs485Parity { get; }
        void LoadFromFile(string fileName);
    }

    public class NetworkSettings
    {
        public enum eFrequencyID
        {
            Mono850MHz,
            Mono900MHz,
            Mono1800MHz,
            Mono1900MHz,
            Dual900_1800MHz,
            Dual900_1900MHz,
        }

        public NetworkSettings()
        {
            this.ModemParameterStrings = new string[4];
        }

        public eFrequencyID ModemFrequency { get; set; }
        public string ServerIPAddress { get; set; }
        public ushort ServerPortNumber { get; set; }
        public string[] ModemParameterStrings { get; set; }

        public void Clear()
        {
            XmlFile.CopyProperties(new NetworkSettings(), this);
        }
    }

    public class SmsSettings
    {
        public string EmailGateway { get; set; }
        public string ServiceCenterAddress { get; set; }

        public void Clear()
        {
            XmlFile.CopyProperties(new SmsSettings(), this);
        }
    }

    public class GeneralSettings : IGeneralSettings
    {
        public GeneralSettings()
        {
            this.SiteId = string.Empty;
            this.Location = string.Empty;
            this.ServerSettings = new NetworkSettings();
            this.SmsServerSettings = new SmsSettings();
        }

        public string SiteId { get; set; }
        public string Location { get; set; }
        public float GpsLatitude { get; set; }
        public float GpsLongitude { get; set; }
        public TimeZoneType TimeZone { get; set; }
        public int TimeOffsetWithRespectToUTC { get; set; }
        public TimeFormatType TimeFormat { get; set; }
        public byte LanguageId { get; set; }
        public BacklightIntensityLevelType BacklightIntensityLevel { get; set; }
        public bool Io9000Enabled { get; set; }
        public byte ModbusAddress { get; set; } = 1;
        public ushort UserPasswordforUiSecurity { get; set; }
        public byte SlideShowEnable { get; set; }
        public byte SlideShowSlideDuration { get; set; }
        public byte SlideShowDisplayAlarms { get; set; }
        public byte SlideShowDisplayLoggedChannels { get; set; }
        public byte SlideShowDisplayTotalizers { get; set; }
        public BaudRateType Rs485BaudRate { get; set; } = BaudRateType.Baud115200;
        public ParityType Rs485Parity { get; set; }
        public EndianOrderType Rs485RegisterDataOrder { get; set; }
        public ushort Rs485MinimumTimeout { get; set; }
        public ushort Rs485MaximumTimeout { get; set; }
        public BaudRateType ModemBaudRate { get; set; } = BaudRateType.Baud115200;
        public ParityType ModemParity { get; set; }
        public EndianOrderType ModemRegisterDataOrder { get; set; }
        public ushort ModemMinimumTimeout { get; set; }
        public ushort ModemMaximumTimeout { get; set; }
        public ushort UsbMinimumTimeout { get; set; }
        public ushort UsbMaximumTimeout { get; set; }
        public NetworkSettings ServerSettings { get; set; }
        public SmsSettings SmsServerSettings { get; set; }

        [XmlIgnore]
        public ushort BodyCrc { get; private set; }

        public void LoadFromStream(Stream stream)
        {
            this.CopyFrom(XmlFile.Load<GeneralSettings>(stream));
            this.BodyCrc = XmlFile.Crc(this);
        }

        public void SaveToStream(Stream stream)
        {
            XmlFile.Save(this, stream);
            this.BodyCrc = XmlFile.Crc(this);
        }

        /// <summary>Saves for the given settings version; this format is the same for every version.</summary>
        public void SaveToStream(Stream stream, byte version)
        {
            this.SaveToStream(stream);
        }

        public void LoadFromFile(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                this.LoadFromStream(stream);
            }
        }

        public void SaveToFile(string fileName)
        {
            using (var stream = File.Create(fileName))
            {
                this.SaveToStream(stream);
            }
        }

        public string GetXMLString()
        {
            return XmlFile.ToXml(this);
        }

        public void SetXMLString(string xml)
        {
            this.CopyFrom(XmlFile.FromXml<GeneralSettings>(xml));
        }

        /// <summary>Copies the settings in, filling the server and SMS settings objects the callers already wrap.</summary>
        private void CopyFrom(GeneralSettings source)
        {
            NetworkSettings server = this.ServerSettings;
            SmsSettings sms = this.SmsServerSettings;
            XmlFile.CopyProperties(source, this);
            XmlFile.CopyProperties(source.ServerSettings, server);
            XmlFile.CopyProperties(source.SmsServerSettings, sms);
            this.ServerSettings = server;
            this.SmsServerSettings = sms;
        }
    }
}

namespace Modbus.Garlavia.FS950.MfgSettings
{
    using System.IO;
    using System.Xml.Serialization;
    using Modbus.Garlavia.FS950.Enumerations;

    public interface IMfgSettings
    {
        ModelType ModelType { get; }
        void LoadFromFile(string fileName);
    }

    public class MfgSettings : IMfgSettings
    {
        public ModelType ModelType { get; set; }
        public string SerialNumber { get; set; }

        [XmlIgnore]
        public ushort BodyCrc { get; private set; }

        public void LoadFromStream(Stream stream)
        {
            XmlFile.CopyProperties(XmlFile.Load<MfgSettings>(stream), this);
            this.BodyCrc = XmlFile.Crc(this);
        }

        public void SaveToStream(Stream stream)
        {
            XmlFile.Save(this, stream);
            this.BodyCrc = XmlFile.Crc(this);
        }

        public void LoadFromFile(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                this.LoadFromStream(stream);
            }
        }

        public void SaveToFile(string fileName)
        {
            using (var stream = File.Create(fileName))
            {
                this.SaveToStream(stream);
            }
        }
    }
}

namespace Modbus.Garlavia.FS950.InstrumentDescriptor
{
    using System;
    using System.IO;
    using System.Linq;
    using Modbus.Garlavia.FS950.Enumerations;

    public interface IInstrumentDescriptor
    {
        byte SlaveAddress { get; }
        byte FunctionCode { get; }
        byte Version { get; }
        ManufacturerIdType ManufacturerId { get; }
        InstrumentIdType InstrumentId { get; }
        string SiteId { get; }
        string SerialNumber { get; }
        float ApplicationFirmwareVersion { get; }
        float BootFirmwareVersion { get; }
        byte ProgramTemplateVersion { get; }
        byte GeneralSettingsVersion { get; }
        ushort SecurityFlag { get; }
        ushort StatusField { get; }
        uint TransactionField { get; }
        ushort DeviceBufferSize { get; }
        uint AlarmSetStatusRegister { get; }
        float DataLogPercentFull { get; }
        bool IsRainConnectorDetected { get; }
        bool SensorConfigurationError { get; }
        ModemType ModemType { get; set; }
        byte NetworkSignalQuality { get; }
        sbyte NetworkSignalStrength { get; }
        PowerSupplyStatusType PowerSupplyStatus { get; }
        float PowerSupplyVoltage { get; }
        TimeZoneType TimeZoneId { get; set; }
        byte[] ServerVerificationCode { get; set; }
        SensorType[] PortSensors { get; }
        int RealtimeDataTimeCount { get; }
        DateTime[] LastMeasurementTimestamps { get; }
        void SetSensorType(int port, SensorType sensorType);
        void CopyTo(ref InstrumentDescriptor target);
        void SaveToStream(Stream stream);
        void Clear();
    }

    public class InstrumentDescriptor : IInstrumentDescriptor
    {
        public InstrumentDescriptor()
        {
            this.SiteId = string.Empty;
            this.SerialNumber = string.Empty;
            this.ServerVerificationCode = new byte[0];
            this.PortSensors = new SensorType[4];
            this.LastMeasurementTimestamps = new DateTime[ProgramSettings.ProgramSettings.LogChannelCount];
        }

        public byte SlaveAddress { get; set; }
        public byte FunctionCode { get; set; }
        public byte Version { get; set; }
        public ManufacturerIdType ManufacturerId { get; set; }
        public InstrumentIdType InstrumentId { get; set; }
        public string SiteId { get; set; }
        public string SerialNumber { get; set; }
        public float ApplicationFirmwareVersion { get; set; }
        public float BootFirmwareVersion { get; set; }
        public byte ProgramTemplateVersion { get; set; }
        public byte GeneralSettingsVersion { get; set; }
        public ushort SecurityFlag { get; set; }
        public ushort StatusField { get; set; }
        public uint TransactionField { get; set; }
        public ushort DeviceBufferSize { get; set; }
        public uint AlarmSetStatusRegister { get; set; }
        public float DataLogPercentFull { get; set; }
        public bool IsRainConnectorDetected { get; set; }
        public bool SensorConfigurationError { get; set; }
        public ModemType ModemType { get; set; }
        public byte NetworkSignalQuality { get; set; }
        public sbyte NetworkSignalStrength { get; set; }
        public PowerSupplyStatusType PowerSupplyStatus { get; set; }
        public float PowerSupplyVoltage { get; set; }
        public TimeZoneType TimeZoneId { get; set; }
        public byte[] ServerVerificationCode { get; set; }
        public SensorType[] PortSensors { get; set; }
        public DateTime[] LastMeasurementTimestamps { get; set; }

        public int RealtimeDataTimeCount
        {
            get { return this.LastMeasurementTimestamps.Length; }
        }

        /// <summary>Sets the sensor of port 1..4.</summary>
        public void SetSensorType(int port, SensorType sensorType)
        {
            this.PortSensors[port - 1] = sensorType;
        }

        public void CopyTo(ref InstrumentDescriptor target)
        {
            if (target == null)
            {
                target = new InstrumentDescriptor();
            }

            XmlFile.CopyProperties(this, target);
            target.PortSensors = (SensorType[])this.PortSensors.Clone();
            target.LastMeasurementTimestamps = (DateTime[])this.LastMeasurementTimestamps.Clone();
            target.ServerVerificationCode = (byte[])this.ServerVerificationCode.Clone();
        }

        public void Clear()
        {
            XmlFile.CopyProperties(new InstrumentDescriptor(), this);
        }

        public void LoadFromStream(Stream stream)
        {
            XmlFile.CopyProperties(XmlFile.Load<InstrumentDescriptor>(stream), this);
        }

        public void SaveToStream(Stream stream)
        {
            XmlFile.Save(this, stream);
        }
    }
}
