/*
 * Turns one realtime reading of every data channel into a list of display-ready records. The
 * constructor checks its inputs and stores the descriptor and program template. It then walks the
 * channels in index order, taking each channel's timestamp from the descriptor, its log channel
 * from the template and its value from the raw float at the same index. Each
 * CurrentStatusDataRecord converts the instrument's enum IDs into the application's sensor, unit
 * and channel types and builds the short names and text shown for the reading.
 */
using System;
using System.Collections.Generic;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.RPTemplate;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;

namespace Garlavia.Melmedor.FL900.Communications
{
    public class CurrentStatus
    {
        /// <summary>
        /// Epoch for channel timestamps, which count seconds from midnight on 1 January 2000; a
        /// timestamp of 86400 becomes 2 January 2000 00:00.
        /// </summary>
        private readonly DateTime Year2000 = new DateTime(2000, 1, 1);
        private readonly List<CurrentStatusDataRecord> _dataRecords = new List<CurrentStatusDataRecord>();

        public CurrentStatus(NBLCustomSlaveID instrumentDescriptor, TProgramTemplate programTemplate, IList<float> rawDataValues, DateTime instrumentTime)
        {
            if (instrumentDescriptor == null)
            {
                throw new ArgumentNullException("instrumentDescriptor");
            }

            if (programTemplate == null)
            {
                throw new ArgumentNullException("programTemplate");
            }

            if (rawDataValues == null)
            {
                throw new ArgumentNullException("rawDataValues");
            }

            // Values are matched to channels by index, so the list must hold exactly one value per
            // channel.
            if (rawDataValues.Count != NBLCustomSlaveID.kNumberOfDataChannels)
            {
                throw new ArgumentException(string.Format("dataMeasurements must contain {0} values.",
                    NBLCustomSlaveID.kNumberOfDataChannels));
            }

            // Both properties must be set before ProcessData runs, since it reads them for every
            // channel.
            this.InstrumentDescriptor = instrumentDescriptor;
            this.ProgramTemplate = programTemplate;
            ProcessData(rawDataValues, instrumentTime);
        }

        public NBLCustomSlaveID InstrumentDescriptor { get; private set; }
        public TProgramTemplate ProgramTemplate { get; private set; }
        /// <summary>
        /// Callers get a read-only wrapper over the internal list, so only ProcessData adds
        /// records.
        /// </summary>
        public IList<CurrentStatusDataRecord> DataRecords { get { return this._dataRecords.AsReadOnly(); } }

        /// <summary>
        /// Adds one record per channel that has a nonzero timestamp and a log channel in the
        /// template; other channels are skipped, so the list can hold fewer records than there are
        /// channels, still in channel order.
        /// </summary>
        private void ProcessData(IList<float> rawDataValues, DateTime instrumentTime)
        {
            for (int i = 0; i < NBLCustomSlaveID.kNumberOfDataChannels; i++)
            {
                uint timestamp = InstrumentDescriptor.GetRealtimeTimestamp(i);

                if (timestamp < 1)
                {
                    // no data yet; not a valid timestamp
                    continue;
                }

                TLogChannel programLogChannel = ProgramTemplate.GetLogChannel(i);
                if (programLogChannel != null)
                {
                    DateTime dataTime = Year2000.AddSeconds(timestamp);
                    _dataRecords.Add(new CurrentStatusDataRecord(
                        programLogChannel.DataSource,
                        programLogChannel.SensorType,
                        programLogChannel.ParameterType,
                        dataTime,
                        rawDataValues[i],
                        programLogChannel.Unit,
                        instrumentTime));
                }
            }
        }
    }

    public class CurrentStatusDataRecord
    {
        /// <summary>
        /// Stores the given IDs and values, then derives the remaining properties; the derived
        /// steps come last because they read SensorId, DataParamId, DisplayUnit and DataSourceId
        /// set just above.
        /// </summary>
        public CurrentStatusDataRecord(
            TNBLDataSource.eDataSourceID dataSourceId,
            TNBLSensorTypes.eSensorTypeID sensorTypeId,
            TNBLDataParamTypes.eDataParamID dataParamId,
            DateTime dataTime,
            float rawDataValue,
            TNBLUnits.eNBLUnitID displayUnit,
            DateTime instrumentTime)
        {
            this.DataSourceId = dataSourceId;
            this.SensorId = SensorTypeConverter.GetSensorType(sensorTypeId);
            this.DataParamId = dataParamId;
            this.DataTime = dataTime;
            this.BaseDataValue = rawDataValue;
            this.DisplayUnit = MeasurementUnitConverter.GetUnitType(displayUnit);
            this.InstrumentTime = instrumentTime;

            this.SensorName = SensorId.GetShortName();
            // The base unit comes from the parameter type, not from the log channel, so it can
            // differ from the display unit.
            this.BaseUnit = MeasurementUnitConverter.GetUnitType(TNBLDataParamTypes.GetBaseUnit(DataParamId));
            this.DisplayUnitShortName = DisplayUnit.GetShortName();
            this.ChannelTypeId = ChannelTypeConverters.GetChannelType(DataParamId, (int)DataSourceId);
            this.ChannelTypeShortName = ChannelTypeId.GetShortName();

            // Combines the sensor and channel short names as "sensor:channel".
            this.DataSourceDisplayText = string.Format("{0}:{1}", this.SensorName, this.ChannelTypeShortName);
        }

        private TNBLDataSource.eDataSourceID DataSourceId { get; set; }
        public SensorType SensorId { get; private set; }
        public string SensorName { get; private set; }
        private TNBLDataParamTypes.eDataParamID DataParamId { get; set; }
        public DateTime InstrumentTime { get; private set; }
        public DateTime DataTime { get; private set; }
        public string DataTimeText
        {
            get 
            {
                // Shows the reading's time only when it lies within 60 minutes of the instrument
                // clock in either direction; with the instrument at 10:30, a 09:15 reading (75
                // minutes apart) shows "---" and a 09:45 reading shows "09:45".
                return Math.Abs((InstrumentTime - DataTime).TotalMinutes) > 60 ? "---" : this.DataTime.ToString("HH:mm"); 
            }
        }
        public float? BaseDataValue { get; private set; }
        public MeasurementUnitType DisplayUnit { get; private set; }
        public string DisplayUnitShortName { get; private set; }
        public MeasurementUnitType BaseUnit { get; private set; }
        public ChannelType ChannelTypeId { get; private set; }
        public string ChannelTypeShortName { get; private set; }
        public string DataSourceDisplayText { get; private set; }
    }
}
