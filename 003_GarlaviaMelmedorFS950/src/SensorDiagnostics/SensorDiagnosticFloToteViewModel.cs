/*
 * Parses a selected diagnostic record whose Sensor value is 4 and exposes its FloTote3 body as
 * nullable display properties, including the serial number. SelectedDiagnosticRecordChanged
 * accepts either a full FileLogRecord, whose data source also supplies the port, or a bare
 * FloTote3RecordBody. It then raises a change for all properties. PortNumber falls back to the
 * port stored on the selected record only when no envelope was parsed. Unit-change overrides
 * re-notify only the properties measured in the changed unit.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Drivers;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.ExtensionMethods;
using Modbus.Garlavia.FS950.FileLog;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    public class SensorDiagnosticFloToteViewModel : SensorDiagnosticViewModelBase
    {
        /// <summary>
        /// Non-null only after a full FileLogRecord was parsed. It is null for bare bodies and
        /// rejected records, and that null enables the PortNumber fallback.
        /// </summary>
        private IFileLogRecord _diagRecord;

        #region Properties

        // ReSharper disable MemberHidesStaticFromOuterClass
        public string SensorTypeText
        {
            get { return FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloToteChemicalDoser); }
        }

        /// <summary>
        /// A composite source gives the enum's integer value. Once an envelope exists, any other
        /// source gives null without looking at the record's own PortNumber. Without an envelope,
        /// the record's PortNumber is used when it is set.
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
                    return null;
                }
                if (SelectedDiagnosticRecord != null && SelectedDiagnosticRecord.PortNumber != null)
                    return SelectedDiagnosticRecord.PortNumber;
                return null;
            }
        }

        public DateTime? RecordTime
        {
            get {
                // Reading this property also copies the record's standard time into the inherited
                // StandardTime property.
                if (SelectedDiagnosticRecord != null)
                    StandardTime = SelectedDiagnosticRecord.StandardTime;
                return SelectedDiagnosticRecord == null ? default(DateTime?) : SelectedDiagnosticRecord.RecordTime;
            }
        }

        public string FirmwareVersion
        {
            // For example, a firmware version of 3.1 shows as "3.10", or as "3,10" with a
            // decimal-comma UI culture.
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

        public string SerialNumber
        {
            get { return SensorDiagnosticData == null ? string.Empty : SensorDiagnosticData.SerialNumber; }
        }
        
        /// <summary>
        /// Null for rejected records, failed parses or a body of another type; every display
        /// property tests it first.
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
                    // Only Sensor value 4 is handled here. Anything else clears the parsed state
                    // and notifies the bindings.
                    isCorrectRecord = SelectedDiagnosticRecord.Sensor == 4;
                }
                if (!isCorrectRecord)
                {
                    _diagRecord = null;
                    SensorDiagnosticData = null;
                    OnPropertyChanged(null);
                    return;
                }

                // Data that contains the FileLogRecord tag at any index, including the start, is
                // parsed as a full record.
                if (SelectedDiagnosticRecord.Data.IndexOf("<FileLogRecord>") >= 0)
                {
                    _diagRecord = SelectedDiagnosticRecord.Data.FromXml<FileLogRecord>();
                    // A body of another type leaves this null without an exception, while the
                    // envelope and its port remain.
                    SensorDiagnosticData = _diagRecord.RecordBody as IFloTote3RecordBody;
                }
                else
                {
                    _diagRecord = null;
                    // A bare body has no envelope, so there is no data source and PortNumber falls
                    // back to the selected record.
                    var xmlserializer = new XmlSerializer(typeof(FloTote3RecordBody));
                    using (var reader = XmlReader.Create(new StringReader(SelectedDiagnosticRecord.Data)))
                    {
                        SensorDiagnosticData = (FloTote3RecordBody)xmlserializer.Deserialize(reader);
                    }
                }
            }
            catch
            {
                // Malformed XML or a wrong root element ends up here. All measurement properties
                // are left empty instead of the exception reaching the caller.
                SensorDiagnosticData = null;
            }
            finally
            {
                // Runs on every path, including the early return, so all bindings re-read.
                OnPropertyChanged(null);
            }
        }


        /// <summary>
        /// Only the two length values are re-notified; both come from the body unconverted.
        /// </summary>
        protected override void LevelUnitChanged()
        {
            OnPropertyChanged("LevelIn");
            OnPropertyChanged("RawLevel");
        }

        /// <summary>
        /// Velocity and point velocity are the two values re-notified for a velocity unit change.
        /// </summary>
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
