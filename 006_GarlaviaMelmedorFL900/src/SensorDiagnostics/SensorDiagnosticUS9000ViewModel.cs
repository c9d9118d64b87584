/*
 * Turns a US9000 sensor diagnostic record into display values and a distance graph, and drives
 * copying that graph to the clipboard. A selection change checks the record's Sensor value and
 * parses its Data XML into a US9000Body. It then builds GraphData from the body's distance
 * sub-measurements with the current level unit, numbering them from 1, and the axis bounds are
 * derived from that list. Copying is a handshake: CopyToClipboardCommand sets
 * IsCopyToClipboardInProgress, and SensorDiagnosticUS9000View reacts to that change by rendering
 * the graph and then resetting the flag. The command stays disabled in between.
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
    public class SensorDiagnosticUS9000ViewModel : SensorDiagnosticViewModelBase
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

        /// <summary>
        /// Flag for the copy handshake. It is true from the moment the command runs until the view
        /// has finished copying.
        /// </summary>
        private bool _isCopyToClipboardInProgress;
        
        /// <summary>
        /// Created on the first access of CopyToClipboardCommand and reused afterwards.
        /// </summary>
        private DelegateCommand _copyToClipboardCommand;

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
                // FirstPortNumber..LastPortNumber inclusive: 4 gives 4, while 0 gives null.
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
                // Two decimals in the current UI culture, so 3.1 becomes "3.10".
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

        public bool IsCopyToClipboardInProgress
        {
            get
            {
                return _isCopyToClipboardInProgress;
            }
            set
            {
                // An unchanged value returns early, so repeated sets raise no notifications and
                // never start the view's copy a second time.
                if (_isCopyToClipboardInProgress == value)
                {
                    return;
                }

                _isCopyToClipboardInProgress = value;

                // Makes the command query CopyToClipboardCanExecute again, which disables it while
                // the flag is true and enables it once the view resets the flag.
                CopyToClipboardCommand.RaiseCanExecuteChanged();
                // The view listens for this notification and copies only when the new value is
                // true.
                OnPropertyChanged(() => IsCopyToClipboardInProgress);
            }
        }

        public DelegateCommand CopyToClipboardCommand
        {
            get { return _copyToClipboardCommand ?? (_copyToClipboardCommand = new DelegateCommand(CopyToClipboard, CopyToClipboardCanExecute)); }
        }
        #endregion

        #region Command Handlers

        private bool CopyToClipboardCanExecute()
        {
            // Blocks a second copy request while one is still waiting for the view.
            return !IsCopyToClipboardInProgress;
        }

        private void CopyToClipboard()
        {
            // Only raises the flag. The rendering and clipboard work happen in the view's
            // PropertyChanged handler, which sets the flag back to false even when the copy fails.
            IsCopyToClipboardInProgress = true;
        }
        #endregion
        
        private List<SubMeasurementRecord> _graphData;
        public List<SubMeasurementRecord> GraphData
        {
            get
            {
                return _graphData;
            }
            set
            {
                // The axis bounds are computed from this list, so their notifications are raised
                // with GraphData's own each time it is replaced or set to null.
                _graphData = value;
                OnPropertyChanged(() => GraphMaxX);
                OnPropertyChanged(() => GraphMinY);
                OnPropertyChanged(() => GraphMaxY);
                OnPropertyChanged(() => GraphData);

            }
        }
        public float GraphMaxX {
            // The X axis spans the sample numbers: 15 sub-measurements give 15, and with no data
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

                if (dataMin - 5 < 0 )
                {
                    dataMin = 0;
                }
                else
                {
                    dataMin -= 5;
                }

                // Convert.ToInt32 rounds to the nearest whole number with ties to even, so 7.3
                // becomes 7.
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
                // the samples are numbered from 1 upward.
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
