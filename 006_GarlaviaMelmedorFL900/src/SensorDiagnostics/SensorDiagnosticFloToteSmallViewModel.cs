/*
 * Turns one selected FloTote diagnostic record into values a compact view can bind to. When the
 * base class signals a new record, the record's XML is parsed into SensorDiagnosticData. Each
 * property then reads from that object and falls back to null or an empty string while it is
 * missing. The unit-change hooks only re-raise notifications, because the values are returned as
 * stored.
 */
using Garlavia.Melmedor.FL900.DataFiles;

namespace Garlavia.Melmedor.FL900.SensorDiagnostics
{
    public class SensorDiagnosticFloToteSmallViewModel : SensorDiagnosticViewModelBase
    {
        public string SensorTypeText
        {
            get { return Modbus.Garlavia.NBL.TNBLSensorTypes.GetName(Modbus.Garlavia.NBL.TNBLSensorTypes.eSensorTypeID.FLOTOTE); }
        }

        /// <summary>
        /// The four sensor data sources map to their enum value as an int; any other source, or no
        /// parsed data, gives null.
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

        public string FirmwareVersion => SensorDiagnosticData == null
            ? string.Empty
            : SensorDiagnosticData.FirmwareVersion.ToString("F2",
                System.Globalization.CultureInfo.CurrentUICulture);

        public System.DateTime? CalibrationDate => SensorDiagnosticData?.CalibrationDate;

        /// <summary>
        /// Two-decimal text in the current UI culture, so 2 becomes "2.00"; empty when nothing is
        /// parsed.
        /// </summary>
        public string HardWareVersion => SensorDiagnosticData == null
            ? string.Empty
            : SensorDiagnosticData.HardwareVersion.ToString("F2",
                System.Globalization.CultureInfo.CurrentUICulture);

        public float? VelocityFps => SensorDiagnosticData?.Velocity;

        public float? LevelIn => SensorDiagnosticData?.Level;

        public float? PointVelocityFps => SensorDiagnosticData?.PointVelocity;

        public float? RawLevel => SensorDiagnosticData?.RawLevel;

        public float? Conductivity => SensorDiagnosticData?.Conductivity;

        public float? TemperatureC => SensorDiagnosticData?.Temperature;

        public float? FlowGpm => SensorDiagnosticData?.Flow;

        private Modbus.Garlavia.NBL.FileLog.IFloToteBody SensorDiagnosticData { get; set; }

        protected override void SelectedDiagnosticRecordChanged()
        {
            try
            {
                // Only a record whose Sensor field equals 4 is parsed; a null record or any other
                // value clears the data.
                var validSensor = SelectedDiagnosticRecord != null && SelectedDiagnosticRecord.Sensor == 4;
                if (!validSensor)
                {
                    SensorDiagnosticData = null;
                    OnPropertyChanged(null);
                    return;
                }

                SensorDiagnosticData = SelectedDiagnosticRecord.Data.FromXml<Modbus.Garlavia.NBL.FileLog.TFloToteBody>();
            }
            catch
            {
                // A parse error leaves no data, so every property reads as null or empty after the
                // notification below.
                SensorDiagnosticData = null;
            }
            finally
            {
                OnPropertyChanged(null);
            }
        }

        /// <summary>
        /// Raw level is treated as a level value, so it is notified along with LevelIn.
        /// </summary>
        protected override void LevelUnitChanged()
        {
            OnPropertyChanged(nameof(LevelIn));
            OnPropertyChanged(nameof(RawLevel));
        }

        protected override void VelocityUnitChanged()
        {
            // Unlike the FloDar view models, there is no graph here, so a velocity unit change
            // only re-notifies the two velocity properties.
            OnPropertyChanged(nameof(VelocityFps));
            OnPropertyChanged(nameof(PointVelocityFps));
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
