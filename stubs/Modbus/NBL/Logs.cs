// Replaces the FL900 data, event, alarm and sample logs (namespaces Modbus.Garlavia.NBL.DataLog, .EventLog,
// .AlarmLog, .SampleLog) of the maker's instrument library MELMEDORModbus, which is not available. Written from
// the callers in module 006. The logs are stored in this replacement's own XML format (NBLXml).
namespace Modbus.Garlavia.NBL.DataLog
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>The data log: one channel per logged (source, parameter), each a list of readings.</summary>
    public class TDataLog
    {
        public TDataLog()
        {
            this.Channels = new List<TDataChannel>();
        }

        public List<TDataChannel> Channels { get; set; }

        public int ChannelCount
        {
            get { return this.Channels.Count; }
        }

        public TDataChannel GetChannel(int index)
        {
            return this.Channels[index];
        }

        /// <summary>First and last reading time of all channels; MinValue for both when there is none.</summary>
        public void GetDataTimeRange(out DateTime start, out DateTime end)
        {
            var times = this.Channels.SelectMany(c => c.Points).Select(p => p.Time).ToList();
            start = times.Count == 0 ? DateTime.MinValue : times.Min();
            end = times.Count == 0 ? DateTime.MinValue : times.Max();
        }

        internal static TDataLog FromBytes(byte[] bytes)
        {
            var element = NBLXml.Load(bytes);
            return element == null ? null : (TDataLog)NBLXml.FromXml(element, typeof(TDataLog));
        }

        internal byte[] ToBytes()
        {
            return NBLXml.ToBytes("TDataLog", this);
        }
    }

    public class TDataChannel
    {
        public TDataChannel()
        {
            this.Points = new List<TDataPoint>();
        }

        public TNBLDataSource.eDataSourceID DataSource { get; set; }
        public TNBLSensorTypes.eSensorTypeID SensorType { get; set; }
        public TNBLDataParamTypes.eDataParamID ParameterType { get; set; }
        public TNBLUnits.eNBLUnitID UserUnit { get; set; }
        public List<TDataPoint> Points { get; set; }

        public int DataCount
        {
            get { return this.Points.Count; }
        }

        public TDataPoint GetData(int index)
        {
            return this.Points[index];
        }
    }

    public class TDataPoint
    {
        public DateTime Time { get; set; }
        public double? Data { get; set; }
    }
}

namespace Modbus.Garlavia.NBL.EventLog
{
    using System;
    using System.Collections.Generic;

    public class EventLogRec
    {
        public DateTime Time { get; set; }
        public short RecType { get; set; }
        public string RecTypeStr { get; set; }
        public short LangType { get; set; }
        public string Data1 { get; set; }
        public string Data2 { get; set; }
        public ushort CRC { get; set; }
    }

    public class TEventLog
    {
        public TEventLog()
        {
            this.Records = new List<EventLogRec>();
        }

        public List<EventLogRec> Records { get; set; }

        /// <summary>The record of that index; null past the last one.</summary>
        public EventLogRec GetRecord(int index)
        {
            return index >= 0 && index < this.Records.Count ? this.Records[index] : null;
        }

        /// <summary>CRC of the last record; null when the log is empty.</summary>
        public uint? GetLastGoodCRC()
        {
            return this.Records.Count == 0 ? (uint?)null : this.Records[this.Records.Count - 1].CRC;
        }

        public static TEventLog FromBytes(byte[] bytes)
        {
            var element = NBLXml.Load(bytes);
            return element == null ? null : (TEventLog)NBLXml.FromXml(element, typeof(TEventLog));
        }

        public byte[] ToBytes()
        {
            return NBLXml.ToBytes("TEventLog", this);
        }
    }
}

namespace Modbus.Garlavia.NBL.SampleLog
{
    using System;
    using System.Collections.Generic;

    public class SampleLogRec
    {
        public DateTime Time { get; set; }
        public short RecType { get; set; }
        public string RecTypeStr { get; set; }
        public short LangType { get; set; }
        public int SampleNum { get; set; }
        public short BottleNum { get; set; }
        public ushort CRC { get; set; }
    }

    public class TSampleLog
    {
        public TSampleLog()
        {
            this.Records = new List<SampleLogRec>();
        }

        public List<SampleLogRec> Records { get; set; }

        public SampleLogRec GetRecord(int index)
        {
            return index >= 0 && index < this.Records.Count ? this.Records[index] : null;
        }

        public uint? GetLastGoodCRC()
        {
            return this.Records.Count == 0 ? (uint?)null : this.Records[this.Records.Count - 1].CRC;
        }

        public static TSampleLog FromBytes(byte[] bytes)
        {
            var element = NBLXml.Load(bytes);
            return element == null ? null : (TSampleLog)NBLXml.FromXml(element, typeof(TSampleLog));
        }

        public byte[] ToBytes()
        {
            return NBLXml.ToBytes("TSampleLog", this);
        }
    }
}

namespace Modbus.Garlavia.NBL.AlarmLog
{
    using System;
    using System.Collections.Generic;
    using Modbus.Garlavia.NBL.RPTemplate;

    public class TAlarmLogRec
    {
        /// <summary>
        /// Numbered as the data model's AlarmSourceType, to which module 006 casts them: a channel alarm is a
        /// ChannelAlarm (1); digital-input and system alarms are SystemAlarms (2), named by their AlarmID.
        /// </summary>
        public enum eAlarmType
        {
            atChannel = 1, DataValue = 1,
            atDigitalIn = 2,
            atSystem = 2,
        }

        public enum eAlarmAction
        {
            SendEmailFromLogger = 0, SendEmailMsg = 0,
            SendSMSFromLogger = 1, SendSMSMsg = 1,
            SendEmailFromServer = 2, LoggerToSvrEmail = 2,
            SendSMSFromServer = 3, LoggerToSvrSMS = 3,
            SwitchToSecondLogInterval = 4,
            SwitchToSecondCallInterval = 5,
            TriggerSampler = 6,
        }

        public TAlarmLogRec()
        {
            this.LogChannel = new TLogChannel();
            this.ChannelAlarmSettings = new TChannelAlarmSettings();
        }

        public DateTime AlarmTime { get; set; }
        public eAlarmType AlarmType { get; set; }

        /// <summary>2 when the alarm was set, 3 when it cleared (the data model's AlarmStateType).</summary>
        public byte AlarmState { get; set; }
        public short AlarmID { get; set; }
        public float MeasurementValue { get; set; }
        public TLogChannel LogChannel { get; set; }
        public TChannelAlarmSettings ChannelAlarmSettings { get; set; }
        public ushort CRC { get; set; }
    }

    public class TAlarmLog
    {
        public TAlarmLog()
        {
            this.AlarmRecords = new List<TAlarmLogRec>();
        }

        public List<TAlarmLogRec> AlarmRecords { get; set; }

        /// <summary>CRC of the last record; null when the log is empty.</summary>
        public uint? LastCRC
        {
            get { return this.AlarmRecords.Count == 0 ? (uint?)null : this.AlarmRecords[this.AlarmRecords.Count - 1].CRC; }
        }

        public static TAlarmLog FromBytes(byte[] bytes)
        {
            var element = NBLXml.Load(bytes);
            return element == null ? null : (TAlarmLog)NBLXml.FromXml(element, typeof(TAlarmLog));
        }

        public byte[] ToBytes()
        {
            return NBLXml.ToBytes("TAlarmLog", this);
        }
    }
}
