/*
 * Groups one instrument site's identity, status, location and connection details with seven child
 * collections: ports, measurements, event, alarm, sample and sensor diagnostic logs, and channel
 * properties. The constructor gives each collection an empty List, so a new Site can take records
 * straight away, and it assigns a random Guid-derived Id.
 */
using System;
using System.Collections.Generic;

namespace Garlavia.Melmedor.DataModel
{
	public sealed class Site
    {
        public Site()
        {
            Id = BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0);
            // The collection setters are public, so these lists stay in place only until a caller
            // replaces them.
            Ports = new List<PortInformationRecord>();
            MeasurementData = new List<MeasurementDataRecord>();
            EventLogData = new List<EventLogRecord>();
            AlarmLogData = new List<AlarmLogRecord>();
            SampleLogData = new List<SampleLogRecord>();
            SensorDiagnosticData = new List<SensorDiagnosticRecord>();
            ChannelProperties = new List<ChannelPropertiesRecord>();
        }

        public long Id { get; set; }
        public byte SiteStatusId { get; set; }
        public string SiteId { get; set; }
        public string Location { get; set; }
        public short InstrumentTypeId { get; set; }
        public string InstrumentSerialNumber { get; set; }
        public string BootVersion { get; set; }
        public string FirmwareVersion { get; set; }
        public double? Longitude { get; set; }
        public double? Latitude { get; set; }
        public string InstrumentModel { get; set; }
        public byte IsRainSupported { get; set; }
        /// <summary>
        /// TimeZoneId is a short here, while MeasurementDataRecord carries a string TimeZoneID.
        /// </summary>
        public short TimeZoneId { get; set; }
        /// <summary>
        /// PortInformationRecord.PortNumber is a byte, whereas the ports derived from channel types
        /// are shorts that can be -1.
        /// </summary>
        public ICollection<PortInformationRecord> Ports { get; set; }
        public byte ModemTypeId { get; set; }
        public float? PercentDataLogUsed { get; set; }
        public float? PowerSupplyVoltage { get; set; }
        public DateTime? LastConnectTimeUtc { get; set; }
        public string ProgramSettings { get; set; }
        public ICollection<MeasurementDataRecord> MeasurementData { get; set; }
        public ICollection<EventLogRecord> EventLogData { get; set; }
        public ICollection<AlarmLogRecord> AlarmLogData { get; set; }
        public ICollection<SampleLogRecord> SampleLogData { get; set; }
        public ICollection<SensorDiagnosticRecord> SensorDiagnosticData { get; set; }
        public ICollection<ChannelPropertiesRecord> ChannelProperties { get; set; }
    }
}
