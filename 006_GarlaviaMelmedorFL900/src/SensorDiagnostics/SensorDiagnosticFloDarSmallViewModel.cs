/*
 * Turns one selected FloDar diagnostic record into values a compact view can bind to. When the
 * base class signals a new record, SelectedDiagnosticRecordChanged parses the record's XML into
 * SensorDiagnosticData, and every display property reads from that object. While nothing is
 * parsed, each property returns null or an empty string. The same refresh also fills GraphData
 * with one point per FFT record and sets the two velocity selection bounds, then ends with an
 * all-properties notification.
 */
using Garlavia.Melmedor.FL900.DataFiles;

namespace Garlavia.Melmedor.FL900.SensorDiagnostics
{
    public class SensorDiagnosticFloDarSmallViewModel : SensorDiagnosticViewModelBase
    {
        public string SensorTypeText
        {
            get { return Modbus.Garlavia.NBL.TNBLSensorTypes.GetName(Modbus.Garlavia.NBL.TNBLSensorTypes.eSensorTypeID.FLODAR); }
        }

        /// <summary>
        /// Only the four sensor data sources give a port number, as the enum value cast to int; any
        /// other source, or no parsed data, yields null.
        /// </summary>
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

        /// <summary>
        /// Formats the numeric version with two decimals in the current UI culture, so 1.5 becomes
        /// "1.50", or "1,50" where the culture uses a decimal comma.
        /// </summary>
        public string FirmwareVersion => SensorDiagnosticData == null
            ? string.Empty
            : SensorDiagnosticData.ApplicationFirmwareVersion.ToString("F2",
                System.Globalization.CultureInfo.CurrentUICulture);

        public System.DateTime? CalibrationDate => SensorDiagnosticData?.CalibrationDate;

        public string BootVersion => SensorDiagnosticData == null
            ? string.Empty
            : SensorDiagnosticData.BootFirmwareVersion.ToString("F2",
                System.Globalization.CultureInfo.CurrentUICulture);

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

        #region Velocity and Level Graph

        private readonly System.Collections.Generic.List<Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog.FFTDataRecord> _graphData = new System.Collections.Generic.List<Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog.FFTDataRecord>();

        public System.Collections.Generic.List<Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog.FFTDataRecord> GraphData { get { return _graphData; } }

        public float GraphMaxX => 21;

        public float GraphMinVelocitySelection { get; private set; }

        public float GraphMaxVelocitySelection { get; private set; }

        /// <summary>
        /// Maps an FFT bin index linearly to velocity at 0.03 per bin, so index 0 gives 0 and index
        /// 10 gives 0.3.
        /// </summary>
        private float FFTIndexToVelocityFps(int index)
        {
            return (float)(index * 0.03);
        }

        #endregion

        private Modbus.Garlavia.NBL.FileLog.IFloDarBody SensorDiagnosticData { get; set; }

        protected override void SelectedDiagnosticRecordChanged()
        {
            try
            {
                GraphMinVelocitySelection = 0;
                GraphMaxVelocitySelection = 0;
                _graphData.Clear();

                // Only a record whose Sensor field equals 3 is parsed; a null record or any other
                // value clears the data and the graph.
                var validSensor = SelectedDiagnosticRecord != null && SelectedDiagnosticRecord.Sensor == 3;
                if (!validSensor)
                {
                    SensorDiagnosticData = null;
                    _graphData.Clear();
                    OnPropertyChanged(null);
                    return;
                }

                SensorDiagnosticData = SelectedDiagnosticRecord.Data.FromXml<Modbus.Garlavia.NBL.FileLog.TFloDarBody>();

                GraphMinVelocitySelection = FFTIndexToVelocityFps(SensorDiagnosticData.FFTLowIndex);
                GraphMaxVelocitySelection = FFTIndexToVelocityFps(SensorDiagnosticData.FFTHighIndex);

                var i = 0;
                foreach (var dataRecord in SensorDiagnosticData.FFTDataRecords)
                {
                    var velocity = FFTIndexToVelocityFps(i++);
                    // Each point is built with the current VelocityUserUnit, which is why a
                    // velocity unit change must rebuild the whole list.
                    _graphData.Add(new Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog.FFTDataRecord(dataRecord, velocity, VelocityUserUnit));
                }

            }
            catch
            {
                // Any exception, whether from parsing or from building points, drops the data and
                // the graph, so the properties fall back to null and empty values.
                SensorDiagnosticData = null;
                _graphData.Clear();
            }
            finally
            {
                // By the usual INotifyPropertyChanged convention, a null name means every property
                // changed, so all bindings re-read after each refresh.
                OnPropertyChanged(null);
            }
        }

        protected override void LevelUnitChanged()
        {
            OnPropertyChanged(nameof(DistanceIn));
            OnPropertyChanged(nameof(LevelIn));
            OnPropertyChanged(nameof(MinDistanceIn));
            OnPropertyChanged(nameof(MaxDistanceIn));
            OnPropertyChanged(nameof(SurchargeLevelIn));
        }

        /// <summary>
        /// Reruns the full refresh, reparsing the record XML, because the graph points depend on
        /// the velocity unit.
        /// </summary>
        protected override void VelocityUnitChanged()
        {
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
