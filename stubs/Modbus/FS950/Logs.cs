// Replaces the data, event, alarm and sample log classes of the maker's instrument library
// MELMEDORModbus (FL1500 side), which is not available. Written from the callers in module 003;
// saved as the replacement's own XML (see XmlFile). Record times are UTC.
namespace Modbus.Garlavia.FS950
{
    using System;

    internal static class RecordCrc
    {
        /// <summary>CRC-16 of a record's time and value.</summary>
        public static int Of(DateTime time, double value)
        {
            byte[] data = new byte[16];
            BitConverter.GetBytes(time.Ticks).CopyTo(data, 0);
            BitConverter.GetBytes(value).CopyTo(data, 8);
            return ModbusChecksum.CalculateCrc(data, 0, (uint)data.Length);
        }
    }
}

namespace Modbus.Garlavia.FS950.DataLog
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;
    using Modbus.Garlavia.FS950.Enumerations;

    public interface IDataLogExporter
    {
        void ExportData(StreamWriter writer, string delimiter, string newLine, IList<int> channels, DataUnitType dataUnitType,
                        CultureInfo culture, string dateTimePattern, bool localTime, bool omitHeader);
    }

    public class DataRecord
    {
        public DateTime RecordTime { get; set; }
        public double? DataValue { get; set; }
    }

    /// <summary>The readings of one logged channel, in the parameter's base unit.</summary>
    public class DataChannel
    {
        public DataChannel()
        {
            this.DataRecords = new List<DataRecord>();
        }

        public int LogChannel { get; set; }
        public ChannelSourceType ChannelSource { get; set; }
        public ChannelType ChannelParameter { get; set; }
        public List<DataRecord> DataRecords { get; set; }
    }

    public class DataLog
    {
        public DataLog()
        {
            this.Channels = new List<DataChannel>();
        }

        public List<DataChannel> Channels { get; set; }

        [XmlIgnore]
        public ushort LogInfoFullCrc { get; set; }

        public DateTime GetDataStartTime()
        {
            var times = this.Channels.SelectMany(c => c.DataRecords).Select(r => r.RecordTime).ToList();
            return times.Count == 0 ? DateTime.MinValue : times.Min();
        }

        public DateTime GetDataEndTime()
        {
            var times = this.Channels.SelectMany(c => c.DataRecords).Select(r => r.RecordTime).ToList();
            return times.Count == 0 ? DateTime.MinValue : times.Max();
        }
    }
}

namespace Modbus.Garlavia.FS950.EventLog
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>The events the logger records.</summary>
    public enum EventId : short
    {
        PowerUp = 1,
        ProgramSettingsChanged = 2,
        GeneralSettingsChanged = 3,
        ClockSet = 4,
        DataCleared = 5,
        FactoryDefaults = 6,
        Reboot = 7,
        FirmwareUpdated = 8,
    }

    public class EventRecord
    {
        public DateTime RecordTime { get; set; }
        public short EventId { get; set; }
        public int Parameter1 { get; set; }
        public int Parameter2 { get; set; }
        public int Crc { get; set; }

        public string GetEventIdText()
        {
            return Enum.IsDefined(typeof(EventId), this.EventId) ? ((EventId)this.EventId).ToString() : this.EventId.ToString();
        }

        public void GetFormattedParameterDataStrings(out string data1, out string data2)
        {
            data1 = this.Parameter1.ToString(System.Globalization.CultureInfo.InvariantCulture);
            data2 = this.Parameter2.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public class EventLog
    {
        public EventLog()
        {
            this.EventRecords = new List<EventRecord>();
        }

        public List<EventRecord> EventRecords { get; set; }

        [XmlIgnore]
        public ushort BodyCrc { get; set; }
    }
}

namespace Modbus.Garlavia.FS950.AlarmLog
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Modbus.Garlavia.FS950.Enumerations;
    using Modbus.Garlavia.FS950.ProgramSettings;
    using Modbus.Garlavia.FS950.SiteFile;

    public enum AlarmStatusType
    {
        Clear,
        Alarm,
    }

    public interface IAlarmLogRecord
    {
        DateTime RecordTime { get; }
        AlarmType AlarmType { get; }
        AlarmStatusType AlarmStatus { get; }
        float AlarmDataValue { get; }
        int Crc { get; }
        object GetAlarmConfiguration();
        ILoggedChannelInformation GetChannelInfo();
    }

    public class AlarmRecord : IAlarmLogRecord
    {
        public DateTime RecordTime { get; set; }
        public AlarmType AlarmType { get; set; }
        public AlarmStatusType AlarmStatus { get; set; }
        public float AlarmDataValue { get; set; }
        public int Crc { get; set; }
        public ChannelAlarm ChannelAlarm { get; set; }
        public SystemAlarm SystemAlarm { get; set; }
        public LoggedChannelInformation ChannelInfo { get; set; }

        public object GetAlarmConfiguration()
        {
            return this.AlarmType == AlarmType.SystemAlarm ? (object)this.SystemAlarm : this.ChannelAlarm;
        }

        public ILoggedChannelInformation GetChannelInfo()
        {
            return this.ChannelInfo;
        }
    }

    public class AlarmLog
    {
        public AlarmLog()
        {
            this.AlarmRecords = new List<AlarmRecord>();
        }

        public List<AlarmRecord> AlarmRecords { get; set; }

        [XmlIgnore]
        public ushort BodyCrc { get; set; }
    }
}

namespace Modbus.Garlavia.FS950.SampleLog
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Modbus.Garlavia.FS950.Enumerations;

    public class SampleRecord
    {
        public DateTime RecordTime { get; set; }
        public bool SampleStatus { get; set; }
        public int SampleNumber { get; set; }
        public short BottleNumber { get; set; }
        public SampleResultType SampleResult { get; set; }
        public int Crc { get; set; }

        public string GetSampleResultText()
        {
            return this.SampleResult.ToString();
        }
    }

    public class SampleLog
    {
        public SampleLog()
        {
            this.SampleRecords = new List<SampleRecord>();
        }

        public List<SampleRecord> SampleRecords { get; set; }

        [XmlIgnore]
        public ushort BodyCrc { get; set; }
    }
}
