/*
 * Presents a FloTote sensor diagnostic record for display. When the base class reports a new
 * SelectedDiagnosticRecord, SelectedDiagnosticRecordChanged checks the record's Sensor value,
 * parses its Data XML into a TFloToteBody and keeps it in SensorDiagnosticData. Every public
 * property reads from that one object and gives null or an empty string while it is absent. The
 * unit-change overrides re-announce only the properties tied to each unit, so bound controls read
 * those again.
 */
using System;
using System.Globalization;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.DataFiles;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Drivers;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.FileLog;

namespace Garlavia.Melmedor.FL900.SensorDiagnostics
{
  public class SensorDiagnosticFloToteViewModel : SensorDiagnosticViewModelBase
  {
    #region Constants

    /// <summary>
    /// Only records whose Sensor field equals this value are parsed as FloTote data; any other
    /// value clears the display.
    /// </summary>
    private const int FloToteRecordSensorId = 4;
    /// <summary>
    /// FirstPortNumber and LastPortNumber form the inclusive range of DataSource values that
    /// PortNumber reports as a port.
    /// </summary>
    private const int FirstPortNumber = 1;
    private const int LastPortNumber = 4;

    #endregion

    #region Constructor


    #endregion

    #region Properties

    public string SensorTypeText
    {
      // Fixed text from the sensor type table; it does not depend on the selected record.
      get { return TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.eLFS_FLOWBYLEVEL); }
    }

    public int? PortNumber
    {
      get
      {
        // DataSource is shown only when it lies within FirstPortNumber..LastPortNumber: a
        // DataSource of 3 gives 3, while 0 or 5 gives null, so no port is shown.
        if (SensorDiagnosticData != null &&
            (int) SensorDiagnosticData.DataSource >= FirstPortNumber &&
            (int) SensorDiagnosticData.DataSource <= LastPortNumber)
        {
          return (int) SensorDiagnosticData.DataSource;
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
          return SensorDiagnosticData.Timestamp;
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
        // Two decimals in the current UI culture, so 1.5 shows as "1.50", or as "1,50" in a
        // culture that uses a comma.
        return SensorDiagnosticData.FirmwareVersion.ToString("F2", CultureInfo.CurrentUICulture);
      }
    }

    public string SerialNumber
    {
      get
      {
        if (SensorDiagnosticData == null)
        {
          return string.Empty;
        }
        else
        {
          return SensorDiagnosticData.SerialNumber;
        }
      }
    }

    public DateTime? CalibrationDate
    {
      get
      {
        if (SensorDiagnosticData == null)
        {
          return null;
        }
        else
        {
          return SensorDiagnosticData.CalibrationDate;
        }
      }
    }

    public string HardWareVersion
    {
      get
      {
        if (SensorDiagnosticData == null)
        {
          return string.Empty;
        }
        // Uses the same two-decimal format as FirmwareVersion.
        return SensorDiagnosticData.HardwareVersion.ToString("F2", CultureInfo.CurrentUICulture);
      }
    }

    /// <summary>
    /// This and the numeric properties below pass the stored values through unchanged and give null
    /// when there is no record, so a bound field can stay empty.
    /// </summary>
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

    public float? PointVelocityFps
    {
      get
      {
        if (SensorDiagnosticData == null)
        {
          return null;
        }
        else
        {
          return SensorDiagnosticData.PointVelocity;
        }
      }
    }

    public float? RawLevel
    {
      get
      {
        if (SensorDiagnosticData == null)
        {
          return null;
        }
        else
        {
          return SensorDiagnosticData.RawLevel;
        }
      }
    }

    public float? Conductivity
    {
      get
      {
        if (SensorDiagnosticData == null)
        {
          return null;
        }
        else
        {
          return SensorDiagnosticData.Conductivity;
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
    /// Parsed body of the selected record. It is null when nothing is selected, when the record is
    /// for another sensor, or when parsing failed. All public properties read from it.
    /// </summary>
    private IFloToteBody SensorDiagnosticData { get; set; }

    #endregion

    #region Event Handlers

    protected override void SelectedDiagnosticRecordChanged()
    {
      try
      {
        // Stays false when no record is selected, so a null selection takes the clearing path
        // below.
        var isFloTote = false;

        if (SelectedDiagnosticRecord != null)
        {
          isFloTote = SelectedDiagnosticRecord.Sensor == FloToteRecordSensorId;
        }

        if (!isFloTote)
        {
          SensorDiagnosticData = null;
          OnPropertyChanged();
          return;
        }

        // Any exception while parsing the XML is caught below, which leaves the data null rather
        // than showing a partly read record.
        SensorDiagnosticData = SelectedDiagnosticRecord.Data.FromXml<TFloToteBody>();
      }
      catch
      {
        SensorDiagnosticData = null;
      }
      finally
      {
        // Runs on every path, including the early return and a failed parse, so the display is
        // notified after each selection change.
        OnPropertyChanged();
      }
    }

    protected override void LevelUnitChanged()
    {
      // A level unit change re-announces only the two level values.
      OnPropertyChanged(() => LevelIn);
      OnPropertyChanged(() => RawLevel);
    }

    protected override void VelocityUnitChanged()
    {
      // A velocity unit change re-announces only the two velocity values.
      OnPropertyChanged(() => VelocityFps);
      OnPropertyChanged(() => PointVelocityFps);
    }

    protected override void FlowUnitChanged()
    {
      OnPropertyChanged(()=>FlowGpm);
    }

    protected override void TemperatureUnitChanged()
    {
      OnPropertyChanged(()=>TemperatureC);
    }

    #endregion
  }
}
