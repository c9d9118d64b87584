/*
 * Shows one pH sensor diagnostic record in a compact view. When the selection changes, the record
 * is checked against the pH sensor type. Its XML Data is then parsed into a file log record, and
 * the record, its pH body and its numbered sub-measurements are cached in _diagRecord,
 * SensorDiagnosticData and GraphData. Every display property reads those cached values and returns
 * null or an empty string while nothing is loaded. The graph axis limits are computed from
 * GraphData, and the unit-change overrides decide which bindings get refreshed.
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
    public class SensorDiagnosticPHSmallViewModel : SensorDiagnosticViewModelBase
    {
        /// <summary>
        /// Parsed log record of the current selection, read only by PortNumber. The catch block
        /// below does not reset it, so after a failure it can still hold a record while
        /// SensorDiagnosticData is null.
        /// </summary>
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
                    // parsed record, gives null.
                    switch (_diagRecord.DataSource)
                    {
                        case ChannelSourceType.Channel1:
                        case ChannelSourceType.Channel2:
                        case ChannelSourceType.Channel3:
                        case ChannelSourceType.Channel4:
                            // The port shown is the enum member's underlying integer value.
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
                return (SelectedDiagnosticRecord == null) ? (DateTime?)null : SelectedDiagnosticRecord.RecordTime;
            }
        }

        public string StandardTime
        {
            get
            {
                // The standard time is wrapped in parentheses for display next to RecordTime. It
                // is an empty string when nothing is selected.
                return SelectedDiagnosticRecord == null ? String.Empty : "(" + SelectedDiagnosticRecord.StandardTime + ")";
            }
        }

        public string SerialNumber
        {
            get { return (SensorDiagnosticData == null) ? string.Empty : SensorDiagnosticData.SerialNumber; }
        }

        public string FirmwareVersion
        {
            // F2 gives two decimals in the UI culture, so 1.5 shows as 1.50, or as 1,50 where a
            // comma is the decimal separator.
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
        /// pH body of the current record. It is null when no pH record is selected or loading
        /// failed, and every getter above tests for that.
        /// </summary>
        private IpHRecordBody SensorDiagnosticData { get; set; }

        private List<PHSubMeasurementRecord> _graphData;

        public List<PHSubMeasurementRecord> GraphData
        {
            get { return _graphData; }
            // The axis-limit notifications are raised with GraphData because those limits are
            // computed from this list and have no setters of their own.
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
            // The X axis runs to the number of points, so 12 sub-measurements give 12. A null list
            // gives 1, but an empty list gives 0.
            get { return GraphData != null ? GraphData.Count : 1; }
        }

        public float GraphMinY
        {
            get
            {
                // The lower limit is five below the smallest pH value, floored at zero and rounded
                // by Convert.ToInt32. A minimum of 7.4 gives 2, and a minimum of 3.2 gives 0.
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
                // The upper limit is five above the largest pH value, rounded, so a maximum of 8.6
                // gives 14. Null or empty data gives 0 for both limits.
                return Convert.ToInt32(GraphData.Max(y => y.pHValue) + (5));
            }
        }

        protected override void SelectedDiagnosticRecordChanged()
        {
            try
            {
                bool isThisSensorsDiagnosticRecord = false;
                if (SelectedDiagnosticRecord != null)
                {
                    // Records for any other sensor type clear all cached data, so the view shows
                    // blanks instead of reading another sensor's body as pH.
                    isThisSensorsDiagnosticRecord = (SelectedDiagnosticRecord.Sensor == (int)SensorType.PH);
                }

                if (!isThisSensorsDiagnosticRecord)
                {
                    _diagRecord = null;
                    SensorDiagnosticData = null;
                    GraphData = null;
                }
                else
                {
                    _diagRecord = SelectedDiagnosticRecord.Data.FromXml<FileLogRecord>();
                    // If the body is not a pH body, the as-cast leaves SensorDiagnosticData null.
                    // The next statement then throws, and the catch turns that into cleared data.
                    SensorDiagnosticData = _diagRecord.RecordBody as IpHRecordBody;

                    // The captured counter numbers the points 1, 2, 3… in list order. ToList runs
                    // the projection once, so each sub-measurement gets exactly one number.
                    var subMeasurementCounter = 1;
                    var graph = SensorDiagnosticData.PHSubMeasurements
                                                .Select(rec => new PHSubMeasurementRecord(subMeasurementCounter++, rec))
                                                .ToList();

                    GraphData = graph;
                }
            }
            catch
            {
                // A parse or read failure blanks the view instead of propagating the exception.
                SensorDiagnosticData = null;
                GraphData = null;
            }
            finally
            {
                // A null property name tells bindings that every property changed, so all getters
                // are re-read whichever branch ran.
                OnPropertyChanged(null);
            }
        }

        /// <summary>
        /// Level, velocity and flow units affect nothing this view shows.
        /// </summary>
        protected override void LevelUnitChanged()
        { }

        protected override void VelocityUnitChanged()
        { }

        protected override void FlowUnitChanged()
        { }

        protected override void TemperatureUnitChanged()
        {
            // Only the temperature binding is re-read when the temperature unit changes. The
            // stored value itself is not converted here.
            OnPropertyChanged("MeasuredTemperature");
        }
    }
}
