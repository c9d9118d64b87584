/*
 * Shows one US9000 sensor diagnostic record in a compact view. A selection change checks the
 * sensor type, parses the record's XML into a file log record and caches its US9000 body. It then
 * turns the distance sub-measurements into numbered graph points built with the current
 * LevelUserUnit. Display properties read the cached body, and the graph limits follow the distance
 * values. Because the points and the Y-axis title depend on the level unit, a level unit change
 * reloads the whole record, while velocity, flow and temperature changes only refresh their own
 * binding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.US900XSetupWizardDialog;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Microsoft.Practices.Prism.Events;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.ExtensionMethods;
using Modbus.Garlavia.FS950.FileLog;
using System.Globalization;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    public class SensorDiagnosticUS9000SmallViewModel : SensorDiagnosticViewModelBase
    {
        private IFileLogRecord _diagRecord;

        // This is the string that goes in the left vertical axis column
        public string YAxisTitle
        {
            // Combines the level channel's short name with the user's level unit short name in
            // parentheses.
            get { return string.Format("{0} ({1})", Garlavia.Melmedor.DataModel.ChannelType.Level.GetShortName(), LevelUserUnit.GetShortName()); }
        }


        // This is the sensor type string shown above the header and graph
        public string SensorTypeText
        {
            get { return FS950SensorTypes.GetName(SensorType.US9000); }
        }

        public int? PortNumber
        {
            get
            {

                if (_diagRecord != null)
                {
                    // Only the four channel sources map to a port, given as the enum member's
                    // integer value. Anything else gives null.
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
            get { return (SelectedDiagnosticRecord == null) ? (DateTime?)null : SelectedDiagnosticRecord.RecordTime; }
        }

        public string StandardTime
        {
            get
            {
                // Parenthesised standard time, or an empty string with no selection.
                return SelectedDiagnosticRecord == null ? String.Empty : "(" + SelectedDiagnosticRecord.StandardTime + ")";
            }
        }

        public string FirmwareVersion
        {
            get { return (SensorDiagnosticData == null) ? string.Empty : SensorDiagnosticData.FirmwareVersion.ToString("F2", CultureInfo.CurrentUICulture); }
        }

        public float? VelocityFps
        {
            get { return (SensorDiagnosticData == null) ? (float?)null : SensorDiagnosticData.Velocity; }
        }

        public float? LevelIn
        {
            get { return (SensorDiagnosticData == null) ? (float?)null : SensorDiagnosticData.Level; }
        }

        public float? DistanceIn
        {
            get { return (SensorDiagnosticData == null) ? (float?)null : SensorDiagnosticData.DistanceFiltered; }
        }

        public float? ZeroLevelDistance
        {
            get { return (SensorDiagnosticData == null) ? (float?)null : SensorDiagnosticData.ZeroLevelDistance; }
        }

        public float? TemperatureC
        {
            get { return (SensorDiagnosticData == null) ? (float?)null : SensorDiagnosticData.Temperature; }
        }

        public float? FlowGpm
        {
            get { return (SensorDiagnosticData == null) ? (float?)null : SensorDiagnosticData.Flow; }
        }

	/// <summary>
	/// US9000 body of the current record. It is null when no US9000 record is selected or loading
	/// failed.
	/// </summary>
	private IUs9000RecordBody SensorDiagnosticData { get; set; }

        private List<SubMeasurementRecord> _graphData;

        public List<SubMeasurementRecord> GraphData
        {
            get { return _graphData; }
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
            // Point count, or 1 for a null list.
            get { return GraphData != null ? GraphData.Count : 1; }
        }

        public float GraphMinY
        {
            get
            {
                if (GraphData == null || GraphData.Count < 1)
                    return 0;

                // Five inches below the shortest distance, floored at zero and rounded. A minimum
                // of 12.6 gives 8, and 3.0 gives 0.
                var minValue = GraphData.Min(x => x.DistanceInches);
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
                // Five above the longest distance, rounded, so 20.4 gives 25. Null or empty data
                // gives 0.
                return Convert.ToInt32(GraphData.Max(x => x.DistanceInches) + (5));
            }
        }

        protected override void SelectedDiagnosticRecordChanged()
        {
            try
            {
                bool isThisSensorsDiagnosticRecord = false;
                if (SelectedDiagnosticRecord != null)
                {
                    // Records from other sensor types clear the view instead of being read as
                    // US9000 data.
                    isThisSensorsDiagnosticRecord = (SelectedDiagnosticRecord.Sensor == (int)SensorType.US9000);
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
                    // A body of another type leaves this null, so the next statement throws and
                    // the catch clears the data.
                    SensorDiagnosticData = _diagRecord.RecordBody as IUs9000RecordBody;

                    var subMeasurementCounter = 1;
                    // Points are numbered from 1 in list order, and each captures LevelUserUnit as
                    // it is when the list is built.
                    var graph = SensorDiagnosticData.DistanceSubMeasurements
                                                .Select(rec => new SubMeasurementRecord(subMeasurementCounter++, rec, LevelUserUnit))
                                                .ToList();

                    GraphData = graph;
                }
            }
            catch
            {
                // A failure blanks the data and graph. _diagRecord is left as it is.
                SensorDiagnosticData = null;
                GraphData = null;
            }
            finally
            {
                // A null name refreshes every binding, including YAxisTitle.
                OnPropertyChanged(null);
            }
        }

        protected override void LevelUnitChanged()
        {
            // The graph points hold the level unit from when they were built, so the record is
            // parsed again to rebuild them.
            SelectedDiagnosticRecordChanged();
        }

        protected override void VelocityUnitChanged()
        {
            OnPropertyChanged("VelocityFps");
        }

        protected override void FlowUnitChanged()
        {
            OnPropertyChanged("FlowGpm");
        }

        protected override void TemperatureUnitChanged()
        {
            OnPropertyChanged("TemperatureC");
        }
    }
}
