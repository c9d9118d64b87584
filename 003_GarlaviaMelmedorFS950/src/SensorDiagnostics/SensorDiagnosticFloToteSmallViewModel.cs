/*
 * Parses a selected diagnostic record as a full FileLogRecord and exposes its FloTote3 body as
 * nullable display properties for a compact view. SelectedDiagnosticRecordChanged accepts only
 * records whose Sensor value is 4. It keeps both the envelope, which supplies the port, and the
 * body, then raises a change for all properties. Data must hold a full FileLogRecord; anything
 * else leaves the values empty. Unit-change overrides re-notify only the properties measured in
 * that unit.
 */
using System;
using System.Globalization;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Drivers;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.ExtensionMethods;
using Modbus.Garlavia.FS950.FileLog;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    public class SensorDiagnosticFloToteSmallViewModel : SensorDiagnosticViewModelBase
    {
        /// <summary>
        /// Parsed envelope, used only for the port number; it is cleared when a record is rejected.
        /// </summary>
        private IFileLogRecord _diagRecord;

        #region Properties

        // ReSharper disable MemberHidesStaticFromOuterClass
        public string SensorTypeText
        {
            get { return FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloToteChemicalDoser); }
        }

        /// <summary>
        /// Only a composite data source produces a port, given as the enum's integer value. With no
        /// envelope, or any other source, the port is null.
        /// </summary>
        public int? PortNumber
        {
            get
            {
                if (_diagRecord != null)
                {
                    switch (_diagRecord.DataSource)
                    {
                        case ChannelSourceType.Composite4:
                        case ChannelSourceType.Composite8:
                        case ChannelSourceType.Composite12:
                        case ChannelSourceType.Composite24:
                            return (int)_diagRecord.DataSource;
                    }
                }
                return null;
            }
        }

        public DateTime? RecordTime
        {
            get { return SelectedDiagnosticRecord == null ? default(DateTime?) : SelectedDiagnosticRecord.RecordTime; }
        }
        /// <summary>
        /// Wraps the record's standard time in parentheses for display, so a value X shows as
        /// "(X)". It is empty when nothing is selected.
        /// </summary>
        public string StandardTime
        {
            get { return SelectedDiagnosticRecord == null ? string.Empty : "(" + SelectedDiagnosticRecord.StandardTime + ")"; }
        }

        public string FirmwareVersion
        {
            // Two decimals in the current UI culture, so a value of 2 shows as "2.00".
            get { return SensorDiagnosticData == null ? string.Empty : SensorDiagnosticData.FirmwareVersion.ToString("F2", CultureInfo.CurrentUICulture); }
        }

        public DateTime? CalibrationDate
        {
            get { return SensorDiagnosticData == null ? default(DateTime?) : SensorDiagnosticData.CalibrationTime; }
        }
        public string HardWareVersion
        {
            get { return SensorDiagnosticData == null ? string.Empty : SensorDiagnosticData.HardwareVersion.ToString("F2", CultureInfo.CurrentUICulture); }
        }
        
        public float? VelocityFps
        {
            get { return SensorDiagnosticData == null ? default(float?) : SensorDiagnosticData.Velocity; }
        }
        
        public float? LevelIn
        {
            get { return SensorDiagnosticData == null ? default(float?) : SensorDiagnosticData.Level; }
        }
        
        public float? PointVelocityFps
        {
            get { return SensorDiagnosticData == null ? default(float?) : SensorDiagnosticData.PointVelocity; }
        }
        
        public float? RawLevel
        {
            get { return SensorDiagnosticData == null ? default(float?) : SensorDiagnosticData.RawLevel; }
        }
        
        public float? Conductivity
        {
            get { return SensorDiagnosticData == null ? default(float?) : SensorDiagnosticData.Conductivity; }
        }
        
        public float? TemperatureC
        {
            get { return SensorDiagnosticData == null ? default(float?) : SensorDiagnosticData.Temperature; }
        }
        
        public float? FlowGpm
        {
            get { return SensorDiagnosticData == null ? default(float?) : SensorDiagnosticData.Flow; }
        }


        /// <summary>
        /// Null when the record was rejected, failed to parse, or has a body that is not
        /// IFloTote3RecordBody; every display property tests it first.
        /// </summary>
        private IFloTote3RecordBody SensorDiagnosticData { get; set; }
        // ReSharper restore MemberHidesStaticFromOuterClass


        #endregion
        protected override void SelectedDiagnosticRecordChanged()
        {
            try
            {
                bool isCorrectRecord = false;
                if (SelectedDiagnosticRecord != null)
                {
                    // Sensor value 4 selects this model. Anything else, including no selection,
                    // clears both the envelope and the body.
                    isCorrectRecord = SelectedDiagnosticRecord.Sensor == 4;
                }
                if (!isCorrectRecord)
                {
                    _diagRecord = null;
                    SensorDiagnosticData = null;
                    OnPropertyChanged(null);
                    return;
                }

                // A body of another type gives null through "as" without throwing. In that case
                // the envelope and its port remain while every measurement field shows empty.
                _diagRecord = SelectedDiagnosticRecord.Data.FromXml<FileLogRecord>();
                SensorDiagnosticData = _diagRecord.RecordBody as IFloTote3RecordBody;
            }
            catch
            {
                // A parse exception leaves the measurement fields empty rather than reaching the
                // caller.
                SensorDiagnosticData = null;
            }
            finally
            {
                // Runs on every path, including the early return above, so bindings re-read all
                // properties.
                OnPropertyChanged(null);
            }
        }


        /// <summary>
        /// The level and raw level come from the body unconverted and are only re-notified here.
        /// </summary>
        protected override void LevelUnitChanged()
        {
            OnPropertyChanged("LevelIn");
            OnPropertyChanged("RawLevel");
        }

        protected override void VelocityUnitChanged()
        {
            OnPropertyChanged("VelocityFps");
            OnPropertyChanged("PointVelocityFps");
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
