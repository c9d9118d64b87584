/*
 * Shows the full diagnostics detail for one BL9000 sensor record. SelectedDiagnosticRecordChanged
 * accepts only records whose Sensor value is 10. It reads their XML Data in one of two shapes: a
 * wrapped file-log record or a bare BL9000RecordBody. Properties then read from the stored body
 * and fall back to empty or default values without it. PortNumber takes the wrapper's data source
 * when a wrapper exists and otherwise the record's own PortNumber. Reading RecordTime or
 * LastCalibrationTime copies the record's StandardTime onto the base class, and every exit from
 * the parse refreshes all bindings.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.FS950.ExtensionMethods;
using Modbus.Garlavia.FS950.FileLog;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
   [ExcludeFromCodeCoverage]
   public class SensorDiagnosticBl9000ViewModel : SensorDiagnosticViewModelBase
   {
      /// <summary>
      /// Non-null only when the Data held a FileLogRecord wrapper. Bare-body records leave it null,
      /// which switches PortNumber to its fallback.
      /// </summary>
      private IFileLogRecord _diagRecord;

      public string YAxisTitle
      {
         get { return string.Format("{0}", ChannelType.LevelIn.GetShortName()); }
      }

      public string SensorTypeText
      {
         get { return FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.BL9000); }
      }

      /// <summary>
      /// There are three outcomes. A wrapper with a Port1 to Port4 source gives that enum value as
      /// an int, and a wrapper with any other source gives null. With no wrapper (bare body, record
      /// of another sensor, or no record), the getter falls back to the record's own PortNumber, or
      /// null if no record is selected.
      /// </summary>
      public int? PortNumber
      {
         get
         {
            if (_diagRecord != null)
            {
               var source = _diagRecord.DataSource;

               switch (source)
               {
                  case Modbus.Garlavia.FS950.Enumerations.ChannelSourceType.Port1:
                  case Modbus.Garlavia.FS950.Enumerations.ChannelSourceType.Port2:
                  case Modbus.Garlavia.FS950.Enumerations.ChannelSourceType.Port3:
                  case Modbus.Garlavia.FS950.Enumerations.ChannelSourceType.Port4:
                     return (int)source;
               }

               return null;
            }

            return (SelectedDiagnosticRecord != null) ? SelectedDiagnosticRecord.PortNumber : null;
         }
      }

      public DateTime? RecordTime
      {
         get
         {
            if (SelectedDiagnosticRecord != null)
            {
               // Side effect: each read updates the base-class StandardTime from the selected
               // record.
               StandardTime = SelectedDiagnosticRecord.StandardTime;
               return SelectedDiagnosticRecord.RecordTime;
            }

            return null;
         }
      }

      public string SerialNumber
      {
         get { return SensorDiagnosticData == null ? string.Empty : SensorDiagnosticData.SerialNumber; }
      }

      public string FirmwareVersion
      {
         get
         {
            // Divides the stored value by 100 before formatting with two decimals, so 250 shows as
            // 2.50 in the current UI culture.
            return SensorDiagnosticData == null
                ? string.Empty
                : (SensorDiagnosticData.ApplicationFirmwareVersion / 100f).ToString("F2", CultureInfo.CurrentUICulture);
         }
      }

      public string InstrumentID
      {
         // Empty when no body is loaded; otherwise the ID's own ToString form.
         get { return SensorDiagnosticData == null ? string.Empty : SensorDiagnosticData.InstrumentID.ToString(); }
      }

      public float? Level
      {
         get { return SensorDiagnosticData == null ? default(float?) : SensorDiagnosticData.Level; }
      }

      public int? LowPressure
      {
         get
         {
            // Gives 0 rather than null when no body is loaded, as do PluggedBubbler and
            // BubblerUseVelocity.
            return SensorDiagnosticData == null ? 0 : SensorDiagnosticData.LowPressure;
         }
      }

      public int? PluggedBubbler
      {
         get
         {
            return SensorDiagnosticData == null ? 0 : SensorDiagnosticData.PluggedBubbler;
         }
      }

      public string SensorType
      {
         get
         {
            if (SensorDiagnosticData != null)
            {
               // A value of 0 selects the downlooking text and anything else the in-pipe text. The
               // downlooking text is also the default when no body is loaded.
               return (SensorDiagnosticData.SensorType == 0)
                  ? Resources.SensorDiagnostics_SensorDiagnosticBl9000ViewModel_Downlooking
                  : Resources.SensorDiagnostics_SensorDiagnosticBl9000ViewModel_In_Pipe;
            }

            return Resources.SensorDiagnostics_SensorDiagnosticBl9000ViewModel_Downlooking;
         }
      }
      public float? BubblerVelocity
      {
         get { return SensorDiagnosticData == null ? default(float?) : SensorDiagnosticData.BubblerVelocity; }
      }
      public int? BubblerUseVelocity
      {
         get { return SensorDiagnosticData == null ? 0 : SensorDiagnosticData.BubblerUseVelocity; }
      }
      public int? LevelADCCount
      {
         get { return SensorDiagnosticData == null ? default(int?) : SensorDiagnosticData.LevelADCCount; }
      }
      public double? BubblerLevelGain
      {
         get { return SensorDiagnosticData == null ? default(double?) : SensorDiagnosticData.BubblerLevelGain; }
      }
      public double? BubblerLevelOffset
      {
         get { return SensorDiagnosticData == null ? default(double?) : SensorDiagnosticData.BubblerLevelOffset; }
      }
      public float? UncalibratedLevel
      {
         get { return SensorDiagnosticData == null ? default(float?) : SensorDiagnosticData.UncalibratedLevel; }
      }
      public int? TankPressureADCCount
      {
         get { return SensorDiagnosticData == null ? default(int?) : SensorDiagnosticData.TankPressureADCCount; }
      }
      public DateTime? LastCalibrationTime
      {
         get
         {
            // Like RecordTime, this getter refreshes the base-class StandardTime from the selected
            // record before it returns the body's calibration time.
            if (SelectedDiagnosticRecord != null)
            {
               StandardTime = SelectedDiagnosticRecord.StandardTime;
            }

            return SensorDiagnosticData == null ? default(DateTime?) : SensorDiagnosticData.LastCalibrationTime;
         }
      }

      /// <summary>
      /// Filled from either data shape by SelectedDiagnosticRecordChanged. It is null after a
      /// rejected record, a failed parse, or a wrapper body that is not IBl9000RecordBody.
      /// </summary>
      private IBl9000RecordBody SensorDiagnosticData { get; set; }

      #region Overrides

      protected override void SelectedDiagnosticRecordChanged()
      {
         try
         {
            var validType = false;

            if (SelectedDiagnosticRecord != null)
            {
               // Only records whose Sensor value is 10 are parsed; anything else clears both
               // cached fields.
               validType = SelectedDiagnosticRecord.Sensor == 10;
            }

            if (!validType)
            {
               _diagRecord = null;

               SensorDiagnosticData = null;

               return;
            }

            // The presence of the literal FileLogRecord start tag picks the format. A null Data
            // throws here and ends in the catch.
            if (SelectedDiagnosticRecord.Data.IndexOf("<FileLogRecord>") >= 0)
            {
                _diagRecord = XmlSerialization.FromXml<FileLogRecord>(SelectedDiagnosticRecord.Data);

                SensorDiagnosticData = _diagRecord.RecordBody as IBl9000RecordBody;
            }
            else
            {
                _diagRecord = null;

                // Deserializes straight into BL9000RecordBody. XmlSerializer throws
                // InvalidOperationException on XML that does not match, and the catch turns that
                // into a null body.
                XmlSerializer ser = new XmlSerializer(typeof(BL9000RecordBody));
                using (var reader = XmlReader.Create(new StringReader(SelectedDiagnosticRecord.Data)))
                {
                    SensorDiagnosticData = (BL9000RecordBody)ser.Deserialize(reader);
                }
            }
         }
         catch
         {
            SensorDiagnosticData = null;
         }
         finally
         {
            // Runs on every path so all bindings re-read their values, including after an early
            // return or a swallowed exception.
            OnPropertyChanged(null);
         }
      }
      /// <summary>
      /// Unlike the small BL9000 view model, this does not re-parse the record; it only raises
      /// LevelIn and Level.
      /// </summary>
      protected override void LevelUnitChanged()
      {
         OnPropertyChanged("LevelIn");
         OnPropertyChanged("Level");
      }
      /// <summary>
      /// Velocity and flow unit changes raise no notifications in this view model.
      /// </summary>
      protected override void VelocityUnitChanged()
      {
      }
      protected override void FlowUnitChanged()
      {
      }
      protected override void TemperatureUnitChanged()
      {
         OnPropertyChanged("MeasuredTemperature");
      }
      #endregion
   }
}
