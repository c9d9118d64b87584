/*
 * Turns one selected diagnostic record into values the view can bind to, including an FFT velocity
 * spectrum for a graph. SelectedDiagnosticRecordChanged is the entry point. It checks the record's
 * Sensor value, parses the XML Data as either a full FileLogRecord or a bare FloDarRecordBody,
 * rebuilds the graph list and raises a change for all properties. Each display property reads the
 * parsed body and returns null or an empty string when there is none. A velocity unit change
 * reruns the whole parse, so the graph points pick up the new unit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Drivers;
using Modbus.Garlavia.FS950.ExtensionMethods;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.FileLog;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    public class SensorDiagnosticFloDarViewModel : SensorDiagnosticViewModelBase
    {
        /// <summary>
        /// Set only when Data was a full FileLogRecord. It is null after a bare body or a rejected
        /// record, and that null is what lets PortNumber fall back to the port on the selected
        /// record.
        /// </summary>
        private IFileLogRecord _diagRecord;

        #region Properties




        public string SensorTypeText
        {
            get { return FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDaarSampTCSSpot); }
        }

        /// <summary>
        /// A composite data source gives the enum's integer value as the port. Once a full record
        /// exists, any other source gives null, so the selected record's own PortNumber is used
        /// only when no full record was parsed.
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

        /// <summary>
        /// Reading this property also copies the selected record's standard time into the inherited
        /// StandardTime property.
        /// </summary>
        public DateTime? RecordTime
        {
            get
            {
                if (SelectedDiagnosticRecord != null)
                    StandardTime = SelectedDiagnosticRecord.StandardTime;
                return SelectedDiagnosticRecord == null ? default(DateTime?) : SelectedDiagnosticRecord.RecordTime;
            }
        }

        public string FirmwareVersion
        {
            // Formats with two decimals in the current UI culture, so a version of 1.5 shows as
            // "1.50", or as "1,50" where the culture uses a decimal comma.
            get { return SensorDiagnosticData == null ? string.Empty : SensorDiagnosticData.ApplicationFirmwareVersion.ToString("F2", CultureInfo.CurrentUICulture); }
        }

        public DateTime? CalibrationDate
        {
            get { return SensorDiagnosticData == null ? default(DateTime?) : SensorDiagnosticData.CalibrationTime; }
        }
        
        public string BootVersion
        {
            get { return SensorDiagnosticData == null ? string.Empty : SensorDiagnosticData.BootFirmwareVersion.ToString("F2", CultureInfo.CurrentUICulture);  }
        }
        
        public string SerialNumber
        {
            get { return SensorDiagnosticData == null ? string.Empty : SensorDiagnosticData.SerialNumber; }
        }
        
        public float? VelocityFps
        {
            get { return SensorDiagnosticData == null ? default(float?) : SensorDiagnosticData.Velocity; }
        }
        
        public float? LevelIn
        {
            get { return SensorDiagnosticData == null ? default(float?) : SensorDiagnosticData.Level; }
        }
        
        public float? SurfaceVelocityFps
        {
            get { return SensorDiagnosticData == null ? default(float?) : SensorDiagnosticData.SurfaceVelocity; }
        }
        
        public float? DistanceIn
        {
            get { return SensorDiagnosticData == null ? default(float?) : SensorDiagnosticData.Distance; }
        }
        
        public float? PMR
        {
            get { return SensorDiagnosticData == null ? default(float?) : SensorDiagnosticData.Pmr; }
        }
        
        public float? MaxDistanceIn
        {
            get { return SensorDiagnosticData == null ? default(float?) : SensorDiagnosticData.MaximumDistance; }
        }
        
        public float? NOS
        {
            get { return SensorDiagnosticData == null ? default(float?) : SensorDiagnosticData.Nos; }
        }
        
        public float? MinDistanceIn
        {
            get { return SensorDiagnosticData == null ? default(float?) : SensorDiagnosticData.MinimumDistance; }
        }
        
        public float? TemperatureC
        {
            get { return SensorDiagnosticData == null ? default(float?) : SensorDiagnosticData.Temperature; }
        }
        public int? DistanceReadingCount
        {
            get { return SensorDiagnosticData == null ? default(int?) : (int)SensorDiagnosticData.NumberOfDistanceReadings; }
        }
        
        public float? SurchargeLevelIn
        {
            get { return SensorDiagnosticData == null ? default(float?) : SensorDiagnosticData.SurchargeLevel; }
        }
        
        public float? FlowGpm
        {
            get { return SensorDiagnosticData == null ? default(float?) : SensorDiagnosticData.Flow; }
        }


        /// <summary>
        /// Null when the record was rejected or failed to parse; every display property tests it
        /// before reading.
        /// </summary>
        private IFloDarRecordBody SensorDiagnosticData { get; set; }

        /// <summary>
        /// Cleared and refilled in place, so GraphData always returns the same list instance,
        /// holding one point per FFT value.
        /// </summary>
        private readonly List<FFTDataRecord> _graphData = new List<FFTDataRecord>();
        public List<FFTDataRecord> GraphData
        {
            get { return _graphData;  }
        }

        public float GraphMaxX
        {
            get { return 21f; }
        }

        /// <summary>
        /// Velocity bounds of the record's selected FFT band; both are reset to 0 at the start of
        /// each selection change.
        /// </summary>
        public float GraphMinVelocitySelection { get; private set; }
        public float GraphMaxVelocitySelection { get; private set; }


        /// <summary>
        /// Linear scale of 0.03 per FFT bin, computed in double and narrowed to float, so index 0
        /// gives 0 and index 50 gives 1.5.
        /// </summary>
        private float FFTIndexToVelocityFps(int index)
        {
            return (float) (index*0.03);
        }

        #endregion

        protected override void SelectedDiagnosticRecordChanged()
        {
            // Old graph state is cleared first, so a rejected record or a failed parse never keeps
            // the previous spectrum or band.
            try
            {
                GraphMinVelocitySelection = 0;
                GraphMaxVelocitySelection = 0;
                _graphData.Clear();

                bool isCorrectRecord = false;
                if (SelectedDiagnosticRecord != null)
                {
                    // Only records whose Sensor value is 3 are handled here. Any other value, or
                    // no selection, clears all parsed state.
                    isCorrectRecord = SelectedDiagnosticRecord.Sensor == 3;
                }
                if (!isCorrectRecord)
                {
                    _diagRecord = null;
                    SensorDiagnosticData = null;
                    _graphData.Clear();
                    OnPropertyChanged(null);
                    return;
                }

                // Data holds either a full FileLogRecord or only a record body. The check uses ">=
                // 0", so a tag at index 0 is also treated as a full record.
                if (SelectedDiagnosticRecord.Data.IndexOf("<FileLogRecord>") >= 0)
                {
                    // A body that is not IFloDarRecordBody becomes null here. The FFTLowIndex read
                    // below then throws into the catch, which leaves the display empty.
                    _diagRecord = SelectedDiagnosticRecord.Data.FromXml<FileLogRecord>();
                    SensorDiagnosticData = _diagRecord.RecordBody as IFloDarRecordBody;
                }
                else
                {
                    _diagRecord = null;
                    var xmlserializer = new XmlSerializer(typeof(FloDarRecordBody));
                    using (var reader = XmlReader.Create(new StringReader(SelectedDiagnosticRecord.Data)))
                    {
                        SensorDiagnosticData = (FloDarRecordBody)xmlserializer.Deserialize(reader);
                    }
                }

                // For example, FFTLowIndex 10 and FFTHighIndex 40 give a selected band from 0.3 to
                // 1.2.
                GraphMinVelocitySelection = FFTIndexToVelocityFps(SensorDiagnosticData.FFTLowIndex);
                GraphMaxVelocitySelection = FFTIndexToVelocityFps(SensorDiagnosticData.FFTHighIndex);

                var fftIndex = 0;
                // fftIndex is post-incremented, so the first value sits at velocity 0 and the
                // second at 0.03. Each point also stores the current VelocityUserUnit, which is
                // why a velocity unit change rebuilds the whole list.
                foreach (ushort record in SensorDiagnosticData.FftData)
                {
                    float velocity = FFTIndexToVelocityFps(fftIndex++);
                    _graphData.Add(new FFTDataRecord(record, velocity, VelocityUserUnit));
                }
            }
            catch
            {
                // Any exception, such as malformed XML or a wrong body type, empties the body and
                // the graph instead of reaching the caller.
                SensorDiagnosticData = null;
                _graphData.Clear();
            }
            finally
            {
                // Runs on every path, including the early return, with a null name so that
                // bindings re-read all properties.
                OnPropertyChanged(null);
            }
        }

        protected override void LevelUnitChanged()
        {
            OnPropertyChanged("DistanceIn");
            OnPropertyChanged("LevelIn");
            OnPropertyChanged("MinDistanceIn");
            OnPropertyChanged("MaxDistanceIn");
            OnPropertyChanged("SurchargeLevelIn");
        }

        protected override void VelocityUnitChanged()
        {
            // Re-notifying alone would not be enough, because the unit is fixed inside each
            // FFTDataRecord when the graph is built.
            SelectedDiagnosticRecordChanged(); // This will update the SensorDiagnosticData and all of the dependent properties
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
