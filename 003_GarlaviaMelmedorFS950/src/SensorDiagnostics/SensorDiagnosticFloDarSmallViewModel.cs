/*
 * Shows a compact FloDar diagnostics summary and an FFT graph for one sensor record.
 * SelectedDiagnosticRecordChanged resets the graph state, accepts only records whose Sensor value
 * is 3, and parses their XML Data into a file-log record. From the FloDar body it builds one
 * FFTDataRecord per FFT sample, with a velocity derived from the sample's position. The body's low
 * and high FFT indexes become the graph's selected velocity band. A velocity unit change rebuilds
 * the whole graph because each point captures the unit when built; other unit changes only
 * re-raise named properties.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Modbus.Garlavia.FS950.ExtensionMethods;
using Modbus.Garlavia.FS950.FileLog;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
   [ExcludeFromCodeCoverage]
   public class SensorDiagnosticFloDarSmallViewModel : SensorDiagnosticViewModelBase
   {
      /// <summary>
      /// The same list instance lives for the object's lifetime and is cleared and refilled in
      /// place. List&lt;T&gt; raises no collection events, so bindings see new points only through
      /// the full property refresh.
      /// </summary>
      private readonly List<FFTDataRecord> _graphData = new List<FFTDataRecord>();

      /// <summary>
      /// Holds the parsed wrapper; PortNumber reads its DataSource, and null yields a null port.
      /// </summary>
      private IFileLogRecord _diagRecord;

      public string SensorTypeText
      {
         get { return FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar); }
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
               StandardTime = SelectedDiagnosticRecord.StandardTime;
               return SelectedDiagnosticRecord.RecordTime;
            }

            return null;
         }
      }

      public string FirmwareVersion
      {
         get
         {
            // Formatted directly with two decimals, without the divide-by-100 used for BL9000
            // firmware; BootVersion below does the same.
            return SensorDiagnosticData == null ? string.Empty : SensorDiagnosticData.ApplicationFirmwareVersion.ToString("F2", CultureInfo.CurrentUICulture);
         }
      }

      public DateTime? CalibrationDate
      {
         get
         {
            return SensorDiagnosticData == null ? default(DateTime?) : SensorDiagnosticData.CalibrationTime;
         }
      }

      public string BootVersion
      {
         get
         {
            return SensorDiagnosticData == null ? string.Empty : SensorDiagnosticData.BootFirmwareVersion.ToString("F2", CultureInfo.CurrentUICulture);
         }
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
         get { return SensorDiagnosticData == null ? default(int?) : SensorDiagnosticData.NumberOfDistanceReadings; }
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
      /// Null after a rejected record or any failure during parsing or graph building.
      /// </summary>
      private IFloDarRecordBody SensorDiagnosticData { get; set; }

      #region Graph 

      public List<FFTDataRecord> GraphData
      {
         get { return _graphData; }
      }

      /// <summary>
      /// A fixed upper bound for the graph's X axis, independent of the loaded data.
      /// </summary>
      public float GraphMaxX
      {
         get { return 21; }
      }

      /// <summary>
      /// The velocity band is derived from FFTLowIndex and FFTHighIndex. It stays 0 when no valid
      /// record is loaded.
      /// </summary>
      public float GraphMinVelocitySelection { get; private set; }

      public float GraphMaxVelocitySelection { get; private set; }

      /// <summary>
      /// Bins are 0.03 apart: index 0 gives 0, index 10 gives 0.3 and index 100 gives 3.0. The
      /// product is computed in double and then narrowed to float.
      /// </summary>
      private float FFTIndexToVelocityFps(int index)
      {
         return (float) (index * 0.03);
      }
      #endregion

      #region Overrides

      protected override void SelectedDiagnosticRecordChanged()
      {
         try
         {
            // Reset first so that a rejected or failed record never leaves the previous band or
            // points behind.
            GraphMinVelocitySelection = 0;
            GraphMaxVelocitySelection = 0;
            _graphData.Clear();

            var validType = false;

            if (SelectedDiagnosticRecord != null)
            {
               // Only records with a Sensor value of 3 are parsed.
               validType = SelectedDiagnosticRecord.Sensor == 3;
            }

            if (!validType)
            {
               _diagRecord = null;

               SensorDiagnosticData = null;

               _graphData.Clear();

               OnPropertyChanged(null);

               return;
            }

            _diagRecord = XmlSerialization.FromXml<FileLogRecord>(SelectedDiagnosticRecord.Data);

            // If the body is not an IFloDarRecordBody, the as cast gives null and the next line
            // throws NullReferenceException. The catch handles that by clearing the body and the
            // graph.
            SensorDiagnosticData = _diagRecord.RecordBody as IFloDarRecordBody;

            GraphMinVelocitySelection = FFTIndexToVelocityFps(SensorDiagnosticData.FFTLowIndex);
            GraphMaxVelocitySelection = FFTIndexToVelocityFps(SensorDiagnosticData.FFTHighIndex);

            var fftLength = SensorDiagnosticData.FftData;

            var index = 0;
            
            // The zero-based n-th sample is plotted at n × 0.03, so the fifth sample sits at 0.12.
            // VelocityUserUnit is read for each point at build time.
            foreach (var d in fftLength)
            {
               var velocity = FFTIndexToVelocityFps(index++);
               _graphData.Add(new FFTDataRecord(d, velocity, VelocityUserUnit));
            }
         }
         catch
         {
            // Clears the body and the points. The band stays at 0 unless the failure came after it
            // was computed.
            SensorDiagnosticData = null;

            _graphData.Clear();
         }
         finally
         {
            // Refreshes every binding on all paths. The rejected path raises this once before
            // returning and again here.
            OnPropertyChanged(null);
         }
      }
      /// <summary>
      /// Raises the five level and distance properties by name; the body is not re-read.
      /// </summary>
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
         // Rebuilds the FFT points, since each one captured VelocityUserUnit when it was created.
         SelectedDiagnosticRecordChanged();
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
