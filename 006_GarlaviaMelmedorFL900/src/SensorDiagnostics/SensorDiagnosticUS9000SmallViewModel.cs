/*
 * Turns a US9000 sensor diagnostic record into display values and a distance graph for the compact
 * view. A selection change checks the record's Sensor value and parses its Data XML into a
 * US9000Body. It then builds GraphData from the body's distance sub-measurements, using the
 * current level unit. The graph's axis bounds are derived from that list. Each display property
 * reads the parsed body and gives null or an empty string without one. A level unit change reruns
 * the whole selection handling, because the graph records receive the unit only when they are
 * built.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.Dialogs;
using Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs;
using Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.US900XSetupWizardDialog;
using Garlavia.Melmedor.FL900.DataFiles;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.FileLog;

namespace Garlavia.Melmedor.FL900.SensorDiagnostics
{
    public class SensorDiagnosticUS9000SmallViewModel : SensorDiagnosticViewModelBase
    {
        #region Constants

        /// <summary>
        /// Only records whose Sensor equals this value are parsed; any other value clears both the
        /// values and the graph.
        /// </summary>
        private const int US9000RecordSensorId = 8;
        private const int FirstPortNumber = 1;
        private const int LastPortNumber = 4;

        #endregion

        #region Constructor

        #endregion

        #region Properties
        public string YAxisTitle
        {
            // Builds the axis label from the level channel's short name followed by the current
            // level unit in parentheses.
            get { return string.Format("{0} ({1})", ChannelType.Level.GetShortName(), LevelUserUnit.GetShortName()); }
        }
        public string SensorTypeText
        {
            get { return TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.eSONAR_US9000); }
        }

        public int? PortNumber
        {
            get
            {
                // DataSource is read through IFileBody and reported only within
                // FirstPortNumber..LastPortNumber inclusive: 2 gives 2, while 7 gives null.
                if (SensorDiagnosticData != null &&
                    (int)((IFileBody)SensorDiagnosticData).DataSource >= FirstPortNumber &&
                    (int)((IFileBody)SensorDiagnosticData).DataSource <= LastPortNumber)
                {
                    return (int)((IFileBody)SensorDiagnosticData).DataSource;
                }

                return null;
            }
        }

        public DateTime? RecordTime
        {
            get
            {
                if (SensorDiagnosticData == null)
                {
                    return null;
                }
                else
                {
                    return ((IFileBody)SensorDiagnosticData).Timestamp;
                }
            }
        }

        public string FirmwareVersion
        {
            get
            {
                if (SensorDiagnosticData == null)
                {
                    return string.Empty;
                }
                // Two decimals in the current UI culture, so 2 becomes "2.00".
                return SensorDiagnosticData.FirmwareVersion.ToString("F2", CultureInfo.CurrentUICulture);
            }
        }

        public float? VelocityFps
        {
            get
            {
                if (SensorDiagnosticData == null)
                {
                    return null;
                }
                else
                {
                    return SensorDiagnosticData.Velocity;
                }
            }
        }


        public float? LevelIn
        {
            get
            {
                if (SensorDiagnosticData == null)
                {
                    return null;
                }
                else
                {
                    return SensorDiagnosticData.Level;
                }
            }
        }

        public float? DistanceIn
        {
            get
            {
                if (SensorDiagnosticData == null)
                {
                    return null;
                }
                else
                {
                    // Shows the body's filtered distance, not any single sub-measurement.
                    return SensorDiagnosticData.DistanceFiltered;
                }
            }
        }


        public float? ZeroLevelDistance
        {
            get
            {
                if (SensorDiagnosticData == null)
                {
                    return null;
                }
                else
                {
                    return SensorDiagnosticData.ZeroLevelDistance;
                }
            }
        }

        public float? TemperatureC
        {
            get
            {
                if (SensorDiagnosticData == null)
                {
                    return null;
                }
                else
                {
                    return SensorDiagnosticData.Temperature;
                }
            }
        }

        public float? FlowGpm
        {
            get
            {
                if (SensorDiagnosticData == null)
                {
                    return null;
                }
                else
                {
                    return SensorDiagnosticData.Flow;
                }
            }
        }

        /// <summary>
        /// Parsed body of the selected record. It is null when there is no US9000 record or when
        /// parsing failed.
        /// </summary>
        private US9000Body SensorDiagnosticData { get; set; }

        private List<SubMeasurementRecord> _graphData;
        public List<SubMeasurementRecord> GraphData
        {
            get
            {
                return _graphData;
            }
            // GraphMaxX, GraphMinY and GraphMaxY are computed from this list, so their
            // notifications are raised with GraphData's own whenever the list is replaced,
            // including when it is set to null.
            set
            {
                _graphData = value;
                OnPropertyChanged(() => GraphMaxX);
                OnPropertyChanged(() => GraphMinY);
                OnPropertyChanged(() => GraphMaxY);
                OnPropertyChanged(() => GraphData);
            }
        }

        public float GraphMaxX {
            // The X axis spans the sample numbers: 20 sub-measurements give 20, and with no data
            // it stays at 1.
            get => GraphData != null ? GraphData.Count : 1;
        }

        public float GraphMinY
        {
            get
            {
                if (GraphData == null)
                {
                    return 0;
                }

                // The lower bound is the smallest distance minus a margin of 5, floored at 0: a
                // minimum of 12.3 gives 7.3, while 3.2 gives 0.
                float dataMin = GraphData.Min(x => x.DistanceInches);

                if (dataMin - 5 < 0)
                {
                    dataMin = 0;
                }
                else
                {
                    dataMin -= 5;
                }

                // Convert.ToInt32 rounds to the nearest whole number, with ties going to the even
                // number, so 7.3 becomes 7 and 6.5 becomes 6.
                return Convert.ToInt32(dataMin);
            }
        }
        public float GraphMaxY
        {
            get                
            {
                if (GraphData == null)
                {
                    return 0;
                }
                // The upper bound is the largest distance plus 5, rounded: a maximum of 40.6 gives
                // 45.6, then 46.
                return Convert.ToInt32(GraphData.Max(x => x.DistanceInches) + 5);
            }
        }
        #endregion

        #region Event Handlers

        protected override void SelectedDiagnosticRecordChanged()
        {
            try
            {
                var isValidSensor = false;

                if (SelectedDiagnosticRecord != null)
                {
                    isValidSensor = SelectedDiagnosticRecord.Sensor == US9000RecordSensorId;
                }

                if (!isValidSensor)
                {
                    // Clearing GraphData also raises the axis-bound notifications, so the graph
                    // empties along with the values.
                    SensorDiagnosticData = null;
                    GraphData = null;
                    return;
                }

                // A parse error, or a null sub-measurement list in the Select below, throws into
                // the catch, which clears both the values and the graph.
                SensorDiagnosticData = SelectedDiagnosticRecord.Data.FromXml<US9000Body>();

                // The lambda captures the counter, and ToList runs it at once in list order, so
                // the samples are numbered 1, 2, 3 and so on.
                var count = 1;
                GraphData = SensorDiagnosticData.DistanceSubMeasurements.Select(rec => new SubMeasurementRecord(count++, rec, LevelUserUnit)).ToList();

            }
            catch
            {
                SensorDiagnosticData = null;
                GraphData = null;
            }
            finally
            {
                // Runs on every path, after the data and the graph have been set or cleared.
                OnPropertyChanged();
            }
        }

        protected override void LevelUnitChanged()
        {
            // The graph records receive LevelUserUnit only when they are built, so the record is
            // parsed again to rebuild them in the new unit.
            SelectedDiagnosticRecordChanged();
        }

        protected override void VelocityUnitChanged()
        {
            OnPropertyChanged(() => VelocityFps);
        }

        protected override void FlowUnitChanged()
        {
            OnPropertyChanged(() => FlowGpm);
        }

        protected override void TemperatureUnitChanged()
        {
            OnPropertyChanged(() => TemperatureC);
        }

        #endregion
    }
}
