/*
 * A full-size pH diagnostic view model with the same display properties, graph data and axis
 * limits as the compact pH view model. Each property reads the cached _diagRecord,
 * SensorDiagnosticData or GraphData and returns null or an empty string while they are unset.
 * Setting GraphData also notifies the axis limits that depend on it. Reading RecordTime copies the
 * selected record's standard time into the inherited StandardTime, so that value is refreshed
 * whenever a binding reads RecordTime.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Microsoft.Practices.Prism.Events;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.ExtensionMethods;
using Modbus.Garlavia.FS950.FileLog;
using System;
using System.Globalization;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    public class SensorDiagnosticPHViewModel : SensorDiagnosticViewModelBase
    {
        private IFileLogRecord _diagRecord;

        // This is the string that goes in the left vertical axis column
        public string YAxisTitle
        {
            get { return string.Format("{0}", DataModel.MeasurementUnitType.PH.GetShortName()); }
        }


        // This is the sensor type string shown above the header and graph
        public string SensorTypeText
        {
            get { return FS950SensorTypes.GetName(SensorType.PH); }
        }

        public int? PortNumber
        {
            get
            {
                if (_diagRecord != null)
                {
                    // Only the four channel sources map to a port. Any other DataSource, or no
                    // parsed record, gives null. Otherwise the port is the enum member's integer
                    // value.
                    switch (_diagRecord.DataSource)
                    {
                        case ChannelSourceType.Channel1:
                        case ChannelSourceType.Channel2:
                        case ChannelSourceType.Channel3:
                        case ChannelSourceType.Channel4:
                            return (int)_diagRecord.DataSource;
                    }
                }

                return null;
            }
        }

        public DateTime? RecordTime
        {
            get
            {
                if (SelectedDiagnosticRecord != null)
                {
                    // This assignment is a side effect of reading the getter. With no selection,
                    // StandardTime keeps whatever value it had before.
                    StandardTime = SelectedDiagnosticRecord.StandardTime;
                }
                return (SelectedDiagnosticRecord == null) ? (DateTime?)null : SelectedDiagnosticRecord.RecordTime;
            }
        }

        public string SerialNumber
        {
            get { return (SensorDiagnosticData == null) ? string.Empty : SensorDiagnosticData.SerialNumber; }
        }

        public string FirmwareVersion
        {
            // Two decimals in the UI culture, so 2.3 shows as 2.30, or as 2,30 with a comma
            // decimal separator.
            get { return (SensorDiagnosticData == null) ? string.Empty : SensorDiagnosticData.ApplicationFirmwareVersion.ToString("F2", CultureInfo.CurrentUICulture); }
        }

        public float? MeasuredpHValue
        {
            get { return (SensorDiagnosticData == null) ? (float?)null : SensorDiagnosticData.MeasuredpHValue; }
        }

        public float? MeasuredTemperature
        {
            get { return (SensorDiagnosticData == null) ? (float?)null : SensorDiagnosticData.MeasuredTemperature; }
        }

        public float? MeasuredpHVoltage
        {
            get { return (SensorDiagnosticData == null) ? (float?)null : SensorDiagnosticData.MeasuredpHVoltage; }
        }

        public ushort? FilterSize
        {
            get { return (SensorDiagnosticData == null) ? (ushort?)null : SensorDiagnosticData.FilterSize; }
        }

        public float? pHSlope
        {
            get { return (SensorDiagnosticData == null) ? (float?)null : SensorDiagnosticData.pHSlope; }
        }

        public float? pHOffset
        {
            get { return (SensorDiagnosticData == null) ? (float?)null : SensorDiagnosticData.pHOffset; }
        }

        public float? ActElectrodeResistance
        {
            get { return (SensorDiagnosticData == null) ? (float?)null : SensorDiagnosticData.ActElectrodeResistance; }
        }

        public float? StdElectrodeResistance
        {
            get { return (SensorDiagnosticData == null) ? (float?)null : SensorDiagnosticData.StdElectrodeResistance; }
        }

        public uint? RawSensorAdcCounts
        {
            get { return (SensorDiagnosticData == null) ? (uint?)null : SensorDiagnosticData.RawSensorAdcCounts; }
        }

        public uint? RawTemperatureAdcCounts
        {
            get { return (SensorDiagnosticData == null) ? (uint?)null : SensorDiagnosticData.RawTemperatureAdcCounts; }
        }

        public string MeasurementType
        {
            get
            {
                return (SensorDiagnosticData == null)
                    ? string.Empty
                    : SensorDiagnosticData.MeasurementType.GetName(CultureInfo.CurrentUICulture);
            }
        }

        public string BufferType
        {
            get { return (SensorDiagnosticData == null) ? (string.Empty) : SensorDiagnosticData.BufferType.GetName(CultureInfo.CurrentUICulture); }
        }

        public string ElectrodeState
        {
            get { return (SensorDiagnosticData == null) ? (string.Empty) : SensorDiagnosticData.ElectrodeState.GetName(CultureInfo.CurrentUICulture); }
        }

        public string AcFrequency
        {
            get { return (SensorDiagnosticData == null) ? (string.Empty) : SensorDiagnosticData.AcFrequency.GetName(CultureInfo.CurrentUICulture); }
        }

        public string ImpedanceStatus
        {
            get { return (SensorDiagnosticData == null) ? (string.Empty) : SensorDiagnosticData.ImpedanceStatus.GetName(CultureInfo.CurrentUICulture); }
        }

        public DateTime? LastCalibrationTime
        {
            get { return (SensorDiagnosticData == null) ? (DateTime?)null : SensorDiagnosticData.LastCalibrationDate; }
        }

        /// <summary>
        /// While this is null, every display getter above returns null or an empty string.
        /// </summary>
        private IpHRecordBody SensorDiagnosticData { get; set; }

        private List<PHSubMeasurementRecord> _graphData;

        public List<PHSubMeasurementRecord> GraphData
        {
            get { return _graphData; }
            // GraphMaxX, GraphMinY and GraphMaxY are derived from this list, so their change
            // notices are raised together with it.
            set
            {
                _graphData = value;
                OnPropertyChanged("GraphMaxX");
                OnPropertyChanged("GraphMinY");
                OnPropertyChanged("GraphMaxY");
                OnPropertyChanged("GraphData");
            }
        }

        public float GraphMaxX
        {
            // Point count, so 8 sub-measurements give 8. A null list gives 1, and an empty list
            // gives 0.
            get { return GraphData != null ? GraphData.Count : 1; }
        }

        public float GraphMinY
        {
            get
            {
                // Five below the smallest pH value, floored at zero, then rounded. A minimum of
                // 6.9 gives 2, and 4.1 gives 0. Empty data gives 0.
                if (GraphData == null || GraphData.Count < 1)
                    return 0;
                var minValue = GraphData.Min(y => y.pHValue);
                if ((minValue - 5) < 0)
                    minValue = 0;
                else
                {
                    minValue -= 5;
                }
                return Convert.ToInt32(minValue);
            }
        }

        public float GraphMaxY
        {
            get
            {
                if (GraphData == null || GraphData.Count < 1)
                    return 0;
                // Five above the largest pH value, rounded, so a maximum of 9.2 gives 14.
                return Convert.ToInt32(GraphData.Max(y => y.pHValue) + (5));
            }
        }

        /// <summary>
        /// Level, velocity and flow units affect nothing shown here.
        /// </summary>
        protected override void LevelUnitChanged()
        { }

        protected override void VelocityUnitChanged()
        { }

        protected override void FlowUnitChanged()
        { }

        protected override void TemperatureUnitChanged()
        {
            // Re-reads the temperature binding after a temperature unit change.
            OnPropertyChanged("MeasuredTemperature");
        }
    }
}
