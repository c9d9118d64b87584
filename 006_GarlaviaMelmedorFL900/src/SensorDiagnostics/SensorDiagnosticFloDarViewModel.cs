/*
 * Turns one selected FloDar diagnostic record into bindable values for the full diagnostic view,
 * including an FFT graph and a copy-to-clipboard command. SelectedDiagnosticRecordChanged parses
 * the record's XML into SensorDiagnosticData, rebuilds GraphData and the selection bounds, and
 * then notifies all properties. The copy command does no copying itself. It only raises
 * IsCopyToClipboardInProgress, and whoever handles that notification performs the copy and must
 * set the flag back to false. While the flag is set, CanExecute keeps the command disabled.
 */
using Garlavia.Melmedor.FL900.DataFiles;
using Microsoft.Practices.Prism.Commands;

namespace Garlavia.Melmedor.FL900.SensorDiagnostics
{
    public class SensorDiagnosticFloDarViewModel : SensorDiagnosticViewModelBase
    {
        public string SensorTypeText
        {
            get { return Modbus.Garlavia.NBL.TNBLSensorTypes.GetName(Modbus.Garlavia.NBL.TNBLSensorTypes.eSensorTypeID.FLODAR); }
        }

        public int? PortNumber
        {
            get
            {
                if (SensorDiagnosticData == null)
                    return null;

                switch (SensorDiagnosticData.DataSource)
                {
                    case Modbus.Garlavia.NBL.TNBLDataSource.eDataSourceID.SENSOR1:
                    case Modbus.Garlavia.NBL.TNBLDataSource.eDataSourceID.SENSOR2:
                    case Modbus.Garlavia.NBL.TNBLDataSource.eDataSourceID.SENSOR3:
                    case Modbus.Garlavia.NBL.TNBLDataSource.eDataSourceID.SENSOR4:
                        return (int)SensorDiagnosticData.DataSource;
                    default:
                        return null;
                }
            }
        }

        public System.DateTime? RecordTime => SensorDiagnosticData?.Timestamp;

        public string FirmwareVersion => SensorDiagnosticData == null
            ? string.Empty
            : SensorDiagnosticData.ApplicationFirmwareVersion.ToString("F2",
                System.Globalization.CultureInfo.CurrentUICulture);

        public System.DateTime? CalibrationDate => SensorDiagnosticData?.CalibrationDate;

        public string BootVersion => SensorDiagnosticData == null
            ? string.Empty
            : SensorDiagnosticData.BootFirmwareVersion.ToString("F2",
                System.Globalization.CultureInfo.CurrentUICulture);

        /// <summary>
        /// Returns an empty string instead of null when no record is parsed.
        /// </summary>
        public string SerialNumber => SensorDiagnosticData == null ? string.Empty : SensorDiagnosticData.SerialNumber;

        public float? VelocityFps => SensorDiagnosticData?.Velocity;

        public float? LevelIn => SensorDiagnosticData?.Level;

        public float? SurfaceVelocityFps => SensorDiagnosticData?.SurfaceVelocity;

        public float? DistanceIn => SensorDiagnosticData?.Distance;

        public float? PMR => SensorDiagnosticData?.PMR;

        public float? MaxDistanceIn => SensorDiagnosticData?.MaxDistance;

        public float? NOS => SensorDiagnosticData?.NOS;

        public float? MinDistanceIn => SensorDiagnosticData?.MinDistance;

        public float? TemperatureC => SensorDiagnosticData?.Temperature;

        public int? DistanceReadingCount => SensorDiagnosticData?.DistanceReadingCount;

        public float? SurchargeLevelIn => SensorDiagnosticData?.SurchargeLevel;

        public float? FlowGpm => SensorDiagnosticData?.Flow;

        #region CopyToClipboard Command

        private bool _isCopyToClipboardInProgress;

        private DelegateCommand _copyToClipboardCommand;

        public bool IsCopyToClipboardInProgress
        {
            get { return _isCopyToClipboardInProgress; }
            set
            {
                if (_isCopyToClipboardInProgress == value)
                    return;
                _isCopyToClipboardInProgress = value;
                // Raising CanExecuteChanged first means the command is already disabled by the
                // time listeners react to the property change.
                CopyToClipboardCommand.RaiseCanExecuteChanged();
                OnPropertyChanged(nameof(IsCopyToClipboardInProgress));
            }
        }

        /// <summary>
        /// Created lazily on first access and then reused, so bindings and RaiseCanExecuteChanged
        /// always refer to the same command instance.
        /// </summary>
        public DelegateCommand CopyToClipboardCommand => _copyToClipboardCommand
                                                         ?? (_copyToClipboardCommand =
                                                             new DelegateCommand(CopyToClipboard,
                                                                 CopyToClipboardCanExecute));

        private bool CopyToClipboardCanExecute()
        {
            return !IsCopyToClipboardInProgress;
        }

        private void CopyToClipboard()
        {
            // Setting the flag is the whole request; setting it to true again while a copy is in
            // progress changes nothing, because the setter ignores equal values.
            IsCopyToClipboardInProgress = true;
        }

        #endregion

        #region Velocity and Level Graph

        /// <summary>
        /// There is a single list instance that is cleared and refilled on each refresh, so a
        /// control bound to it sees the same object and must be rebound to show new contents.
        /// </summary>
        private readonly System.Collections.Generic.List<Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog.FFTDataRecord> _graphData = new System.Collections.Generic.List<Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog.FFTDataRecord>();

        public System.Collections.Generic.List<Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog.FFTDataRecord> GraphData { get { return _graphData; } }

        public float GraphMaxX => 21;

        public float GraphMinVelocitySelection { get; private set; }

        public float GraphMaxVelocitySelection { get; private set; }

        private float FFTIndexToVelocityFps(int index)
        {
            // A linear scale of 0.03 per FFT bin; bin 25 maps to 0.75.
            return (float)(index*0.03);
        }

        #endregion

        private Modbus.Garlavia.NBL.FileLog.IFloDarBody SensorDiagnosticData { get; set; }

        protected override void SelectedDiagnosticRecordChanged()
        {
            try
            {
                // Clearing the selections and the graph before validation stops values from a
                // previously selected record from surviving a rejected or failing one.
                GraphMinVelocitySelection = 0;
                GraphMaxVelocitySelection = 0;
                _graphData.Clear();

                // A record is accepted only when its Sensor field equals 3; null or any other
                // value leaves the data null.
                var validSensor = SelectedDiagnosticRecord != null && SelectedDiagnosticRecord.Sensor == 3;
                if (!validSensor)
                {
                    SensorDiagnosticData = null;
                    _graphData.Clear();
                    OnPropertyChanged(null);
                    return;
                }

                SensorDiagnosticData = SelectedDiagnosticRecord.Data.FromXml<Modbus.Garlavia.NBL.FileLog.TFloDarBody>();

                // The selection bounds use the same index-to-velocity scale as the graph points,
                // so they line up with the plotted bins.
                GraphMinVelocitySelection = FFTIndexToVelocityFps(SensorDiagnosticData.FFTLowIndex);
                GraphMaxVelocitySelection = FFTIndexToVelocityFps(SensorDiagnosticData.FFTHighIndex);

                var i = 0;
                // The n-th FFT record is plotted at velocity n × 0.03, counting from zero
                // regardless of the low and high indexes.
                foreach (var dataRecord in SensorDiagnosticData.FFTDataRecords)
                {
                    var velocity = FFTIndexToVelocityFps(i++);
                    _graphData.Add(new Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog.FFTDataRecord(dataRecord,velocity, VelocityUserUnit));
                }

            }
            catch
            {
                // A failure at any step leaves no parsed data and an empty graph, so every
                // property reads as null or empty.
                SensorDiagnosticData = null;
                _graphData.Clear();
            }
            finally
            {
                OnPropertyChanged(null);
            }
        }

        /// <summary>
        /// These level values are returned unchanged from the data, so a level unit change only
        /// re-raises their notifications.
        /// </summary>
        protected override void LevelUnitChanged()
        {
            OnPropertyChanged(nameof(DistanceIn));
            OnPropertyChanged(nameof(LevelIn));
            OnPropertyChanged(nameof(MinDistanceIn));
            OnPropertyChanged(nameof(MaxDistanceIn));
            OnPropertyChanged(nameof(SurchargeLevelIn));
        }

        protected override void VelocityUnitChanged()
        {
            // Velocity needs a full rebuild because each graph point captures VelocityUserUnit
            // when it is created.
            SelectedDiagnosticRecordChanged();
        }

        protected override void FlowUnitChanged()
        {
            OnPropertyChanged(nameof(FlowGpm));
        }

        protected override void TemperatureUnitChanged()
        {
            OnPropertyChanged(nameof(TemperatureC));
        }
    }
}
