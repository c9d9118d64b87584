/*
 * Shows a compact diagnostics summary for one BL9000 sensor record. When the base class reports a
 * new selected record, SelectedDiagnosticRecordChanged keeps it only if its Sensor value is 10. It
 * then parses the record's XML Data into a file-log record and stores that record's body. The
 * read-only properties read from the stored body and fall back to empty or default values when
 * there is none. Every exit from the parse raises a change notification so bound controls re-read
 * all properties. Reading RecordTime also copies the record's StandardTime onto the base class.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.FS950.ExtensionMethods;
using Modbus.Garlavia.FS950.FileLog;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
   [ExcludeFromCodeCoverage]
   public class SensorDiagnosticBl9000SmallViewModel : SensorDiagnosticViewModelBase
   {
      /// <summary>
      /// The parsed wrapper around the record body. PortNumber reads its DataSource; it is null
      /// whenever the selected record is missing or belongs to another sensor.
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
                     // The enum member itself is cast to int, so Port1 to Port4 yield whatever
                     // integers those members hold. Any other data source, or no wrapper at all,
                     // gives null.
                     return (int)source;
               }
            }

            return null;
         }
      }

      public DateTime? RecordTime
      {
         get
         {
            if (SelectedDiagnosticRecord != null)
            {
               // Each read of RecordTime pushes the record's StandardTime into the base-class
               // property, so that value follows whichever record this getter last saw.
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
            // The stored firmware value is divided by 100 and shown with two decimals. For
            // example, 123 becomes 1.23, with the decimal separator of the current UI culture.
            return SensorDiagnosticData == null
                ? string.Empty
                : (SensorDiagnosticData.ApplicationFirmwareVersion / 100f).ToString("F2", CultureInfo.CurrentUICulture);
         }
      }

      public float? Level
      {
         get { return SensorDiagnosticData == null ? default(float?) : SensorDiagnosticData.Level; }
      }

      /// <summary>
      /// Unlike most properties here, which give null when no body is loaded, LowPressure,
      /// PluggedBubbler and BubblerUseVelocity give 0.
      /// </summary>
      public int? LowPressure
      {
         get
         {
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
               // A SensorType of 0 shows the downlooking text and any other value shows the
               // in-pipe text. With no body loaded, the downlooking text is shown as well.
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
         get { return SensorDiagnosticData == null ? default(DateTime?) : SensorDiagnosticData.LastCalibrationTime; }
      }

      /// <summary>
      /// Set only by SelectedDiagnosticRecordChanged. It is null when the record is missing,
      /// belongs to another sensor, fails to parse, or has a body that the as cast cannot turn into
      /// IBl9000RecordBody.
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
               // Only records whose Sensor value is 10 are parsed. Any other record, or none,
               // clears both cached fields.
               validType = SelectedDiagnosticRecord.Sensor == 10;
            }

            if (!validType)
            {
               _diagRecord = null;

               SensorDiagnosticData = null;

               return;
            }

            // Malformed XML throws here and lands in the catch below, which leaves
            // SensorDiagnosticData null.
            _diagRecord = XmlSerialization.FromXml<FileLogRecord>(SelectedDiagnosticRecord.Data);

            SensorDiagnosticData = _diagRecord.RecordBody as IBl9000RecordBody;
         }
         catch
         {
            SensorDiagnosticData = null;
         }
         finally
         {
            // Runs on every path, including the early return. Passing null asks for every bound
            // property to be re-read at once.
            OnPropertyChanged(null);
         }
      }
      /// <summary>
      /// Re-parses the current record, which already raises a full refresh, and then raises LevelIn
      /// and Level by name.
      /// </summary>
      protected override void LevelUnitChanged()
      {
         SelectedDiagnosticRecordChanged();

         OnPropertyChanged("LevelIn");
         OnPropertyChanged("Level");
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
      #endregion
   }
}
