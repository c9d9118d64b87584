using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Windows;
using C1.WPF.C1Chart;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using Garlavia.Melmedor.FL900.DataFiles;
using Garlavia.Melmedor.Infrastructure.Properties;
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism.Commands;
using Modbus.Garlavia.AV9000.Diagnostics;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.FileLog;

namespace Garlavia.Melmedor.FL900.SensorDiagnostics
{
    /// <summary>
    /// AV9000 sensors specific sensor diagnostic data
    /// </summary>
    public class SensorDiagnosticAV9000ViewModel : SensorDiagnosticViewModelBase
    {
        /// <summary>
        /// Records whose Sensor field equals this index are decoded as AV9000 data; any other value
        /// clears the view.
        /// </summary>
        private const int AV9000SensorIndex = 6;

        /// <summary>
        /// Divisor that turns a raw FFT word into a fraction of full scale. For example, 65535
        /// gives 1.0 and 6554 gives about 0.1.
        /// </summary>
        private const double FftFullScale = 65535.0;

        /// <summary>
        /// Construct AV9000 sensor diagnostic view model instance
        /// </summary>
        public SensorDiagnosticAV9000ViewModel()
        {
            // Each item's Value is passed to GetSpectrum as the spectrum index, so the three scale
            // choices map to spectra 0, 1 and 2.
            FftScaleOptions = new List<AV9000Item>(3)
                                          {
                                              new AV9000Item(Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Scale3, 0),
                                              new AV9000Item(Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Scale4, 1),
                                              new AV9000Item(Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Scale5, 2)
                                          };

            // UpdateGraph only reads the Value of the X and Y axis choices. It never reads the
            // graph type's Value; changing the graph type only triggers a redraw.
            GraphTypeOptions = new List<AV9000Item>(2)
                                           {
                                               new AV9000Item(Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_GraphTypeLine, 0),
                                               new AV9000Item(Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_GraphTypeBar, 1)
                                           };

            // Value 0 plots the x-axis in Hz and value 1 in velocity. AdjustFftData and
            // UpdateGraph test these exact numbers.
            X_AxisOptions = new List<AV9000Item>()
                                {
                                    new AV9000Item(Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Hz, 0),
                                    new AV9000Item(Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_fps, 1)
                                };

            // Value 0 plots linear amplitude and value 1 plots amplitude in dB.
            Y_AxisOptions = new List<AV9000Item>()
                                {
                                    new AV9000Item(Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Linear, 0),
                                    new AV9000Item(Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Log, 1)
                                };

            // Each of these setters calls UpdateGraph. That is harmless here because
            // SensorDiagnosticData is still null, so UpdateGraph returns at once.
            FftScaleSelected = FftScaleOptions[0];
            GraphTypeSelected = GraphTypeOptions[0];
            // The x-axis starts in velocity (index 1), not Hz.
            X_AxisSelected = X_AxisOptions[1];
            Y_AxisSelected = Y_AxisOptions[0];

            // Placeholder range until a spectrum is loaded; AdjustFftData replaces both values
            // with the first and last bin positions.
            X_AxisMin = 0;
            X_AxisMax = 1;
        }

        /// <summary>
        /// Sensor model name
        /// </summary>
        public string SensorTypeText
        {
            get
            {
                return TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.AV9000);
            }
        }

        /// <summary>
        /// Sensor physical port number
        /// </summary>
        public int? PortNumber
        {
            get
            {
                // ReSharper disable once MergeSequentialChecks
                if (SensorDiagnosticData != null)
                {
                    var sensorPort = SensorDiagnosticData.DataSource;
                    // Only these four sources count as a physical port. Any other source, like a
                    // missing record, shows no port.
                    switch (sensorPort)
                    {
                        case TNBLDataSource.eDataSourceID.eUSB:
                        case TNBLDataSource.eDataSourceID.eRS485:
                        case TNBLDataSource.eDataSourceID.ePort3:
                        case TNBLDataSource.eDataSourceID.ePort4:
                            // The port number shown is the enum's underlying value.
                            return (int)sensorPort;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Record time of this sensor diagnostic
        /// </summary>
        public DateTime? RecordTime
        {
            get
            {
                if (SensorDiagnosticData == null)
                {
                    return null;
                }

                return SensorDiagnosticData.Timestamp;
            }
        }

        /// <summary>
        /// Firmware version at time of this sensor diagnostic test
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                if (SensorDiagnosticData == null)
                {
                    return string.Empty;
                }

                // Two decimals in the UI culture, for example 1.5 shows as "1.50" under an English
                // culture.
                return SensorDiagnosticData.ApplicationFirmwareVersion.ToString("F2", CultureInfo.CurrentUICulture);
            }
        }

        /// <summary>
        /// Water level from laser sensor
        /// </summary>
        public float? LevelIn
        {
            get
            {
                if (SensorDiagnosticData == null)
                {
                    return null;
                }

                return SensorDiagnosticData.CalculatedLevel;
            }
        }

        /// <summary>
        /// Water velocity from sensor
        /// </summary>
        public float? VelocityFps
        {
            get
            {
                if (SensorDiagnosticData == null)
                {
                    return null;
                }

                return SensorDiagnosticData.CalculatedVelocity;
            }
        }

        /// <summary>
        /// Flowrate computed from level and velocity
        /// </summary>
        public float? FlowGpm
        {
            get
            {
                if (SensorDiagnosticData == null)
                {
                    return null;
                }

                return SensorDiagnosticData.CalculatedFlow;
            }
        }

        /// <summary>
        /// Sensor temperature (sensed by AV9000 control board)
        /// </summary>
        public float? TemperatureC
        {
            get
            {
                if (SensorDiagnosticData == null)
                {
                    return null;
                }

                return SensorDiagnosticData.RawTemperature;
            }
        }

        /// <summary>
        /// Gain used in this sensor diagnostic test
        /// </summary>
        public float? Gain
        {
            get
            {
                if (SensorDiagnosticData == null)
                {
                    return null;
                }

                return SensorDiagnosticData.RawGain;
            }
        }

        /// <summary>
        /// Hexadecimal quality measurement flag
        /// </summary>
        public string MeasurementFlag
        {
            get
            {
                if (SensorDiagnosticData == null)
                {
                    return string.Empty;
                }

                return string.Format("{0}{1}",
                    Resources.FL900_SensorDiagnostics_AV9000ViewModel_Hex,
                    SensorDiagnosticData.RawMeasurementFlag.ToString("X", CultureManager.UICulture));
            }
        }

        /// <summary>
        /// Raw level data reported by sensor
        /// </summary>
        public float? RawLevel
        {
            get
            {
                if (SensorDiagnosticData == null)
                {
                    return null;
                }

                return SensorDiagnosticData.RawLevel;
            }
        }

        /// <summary>
        /// Raw velocity data reported by sensor
        /// </summary>
        public float? RawVelocity
        {
            get
            {
                if (SensorDiagnosticData == null)
                {
                    return null;
                }

                return SensorDiagnosticData.RawVelocity;
            }
        }

        /// <summary>
        /// Sensor serial number
        /// </summary>
        public string SerialNumber
        {
            get
            {
                if (SensorDiagnosticData == null)
                {
                    return string.Empty;
                }

                return SensorDiagnosticData.SerialNumber;
            }
        }

        /// <summary>
        /// Doppler sensor scale
        /// </summary>
        public int? BestScale
        {
            get
            {
                if (SensorDiagnosticData == null)
                {
                    return null;
                }

                // Both casts drop any fractional part of the stored value.
                return (int)SensorDiagnosticData.BestScale;
            }
        }

        /// <summary>
        /// Number of velocity bins being sampled in this sensor diagnostic
        /// </summary>
        public int? QualityParam
        {
            get
            {
                if (SensorDiagnosticData == null)
                {
                    return null;
                }

                return (int)SensorDiagnosticData.Quality;
            }
        }

        /// <summary>
        /// AV9000 statistical and measurement verification data related to this sensor diagnostic
        /// </summary>
        public IList<StatRecord> SpectrumStatistics
        {
            get
            {
                if (SensorDiagnosticData != null)
                {
                    // Returns the record's own list, so the grid binds to the data held by the
                    // diagnostic body.
                    return SensorDiagnosticData.DiagFile.StatisticData.DataList;
                }

                // Without data, a new empty list is returned on each read, so bindings get an
                // empty grid rather than null.
                IList<StatRecord> dataList = new List<StatRecord>();
                return dataList;
            }
        }

        /// <summary>
        /// Y-axis title
        /// </summary>
        public string YAxisTitle
        {
            get { return _yAxisTitle; }
            set
            {
                _yAxisTitle = value;
                OnPropertyChanged("YAxisTitle");
            }
        }
        private string _yAxisTitle;

        /// <summary>
        /// x-axis title
        /// </summary>
        public string XAxisTitle
        {
            get { return _xAxisTitle; }
            set
            {
                _xAxisTitle = value;
                OnPropertyChanged("XAxisTitle");
            }
        }
        private string _xAxisTitle;

        /// <summary>
        /// Sensor diagnostic sub-measurement details
        /// </summary>
        public List<ExpandoObject> SubMeasurements
        {
            get { return _subMeasurements; }
            set
            {
                _subMeasurements = value;
                OnPropertyChanged("SubMeasurements");
            }
        }
        private List<ExpandoObject> _subMeasurements = new List<ExpandoObject>();

        /// <summary>
        /// Available FFT scale choices for graph data selection
        /// </summary>
        public IList<AV9000Item> FftScaleOptions { get; set; }

        private AV9000Item _selectedScale;

        /// <summary>
        /// FFT scale choice currently selected for the sensor diagnostic data graph
        /// </summary>
        public AV9000Item FftScaleSelected
        {
            get { return _selectedScale; }
            set
            {
                if (_selectedScale == value)
                {
                    return;
                }

                _selectedScale = value;
                OnPropertyChanged("FftScaleSelected");
                UpdateGraph();
            }
        }

        /// <summary>
        /// Available Y-axis choices (linear or logarithmic) for FFT sensor diagnostic graph
        /// </summary>
        public IList<AV9000Item> Y_AxisOptions { get; set; }

        private AV9000Item _selectedYAxisOption;

        /// <summary>
        /// Y-axis choice currently selected for the FFT sensor diagnostic graph
        /// </summary>
        public AV9000Item Y_AxisSelected
        {
            get { return _selectedYAxisOption; }
            set
            {
                if (_selectedYAxisOption == value)
                {
                    return;
                }

                _selectedYAxisOption = value;
                OnPropertyChanged("Y_AxisSelected");
                UpdateGraph();
            }
        }

        /// <summary>
        /// Available X-axis choices (Hz or fps) for FFT sensor diagnostic data graph
        /// </summary>
        public IList<AV9000Item> X_AxisOptions { get; set; }

        private AV9000Item _selectedXAxisOption;

        /// <summary>
        /// X-axis choice currently selected fo rFFT sensor diagnostic data graph
        /// </summary>
        public AV9000Item X_AxisSelected
        {
            get { return _selectedXAxisOption; }
            set
            {
                if (_selectedXAxisOption == value)
                {
                    return;
                }

                _selectedXAxisOption = value;
                OnPropertyChanged("X_AxisSelected");
                UpdateGraph();
            }
        }

        /// <summary>
        /// X-axis minimum value for graphed data
        /// </summary>
        public double X_AxisMin
        {
            get { return _xAxisMin; }
            set
            {
                _xAxisMin = value;
                OnPropertyChanged("X_AxisMin");
            }
        }

        private double _xAxisMin;

        /// <summary>
        /// X-axis maximum value for graphed data
        /// </summary>
        public double X_AxisMax
        {
            get { return _xAxisMax; }
            set
            {
                _xAxisMax = value;
                OnPropertyChanged("X_AxisMax");
            }
        }

        private double _xAxisMax;

        /// <summary>
        /// Available graph type choices (line or bar) for data graphing
        /// </summary>
        public IList<AV9000Item> GraphTypeOptions { get; set; }

        private AV9000Item _selectedGraphTypeOption;

        /// <summary>
        /// Currently selected graph type (line or bar) for data graphing
        /// </summary>
        public AV9000Item GraphTypeSelected
        {
            get { return _selectedGraphTypeOption; }
            set
            {
                if (_selectedGraphTypeOption == value)
                {
                    return;
                }

                _selectedGraphTypeOption = value;
                OnPropertyChanged("GraphTypeSelected");
                UpdateGraph();
            }
        }

        /// <summary>
        /// Data to be displayed in the graph after applying Y-axis and x-axis options currently selected
        /// </summary>
        public IList<Point> SpectrumDisplayData
        {
            get { return _spectrumDisplayList; }
            set
            {
                if (_spectrumDisplayList == value)
                {
                    return;
                }

                _spectrumDisplayList = value;
                OnPropertyChanged("SpectrumDisplayData");
            }
        }

        private IList<Point> _spectrumDisplayList;

        /// <summary>
        /// Actual AV9000 sensor diagnostic data if available or null if data not available
        /// </summary>
        private IAV9000Body SensorDiagnosticData { get; set; }

        /// <summary>
        /// Whether or not copy to clipboard is currently in progress
        /// </summary>
        public bool IsCopyToClipboardInProgress
        {
            get { return _isCopyToClipboardInProgress; }
            set
            {
                if (_isCopyToClipboardInProgress == value)
                {
                    return;
                }

                _isCopyToClipboardInProgress = value;
                // The command's enabled state depends on this flag, so the command must be told
                // whenever the flag changes.
                CopyToClipboardCommand.RaiseCanExecuteChanged();
                OnPropertyChanged("IsCopyToClipboardInProgress");
            }
        }
        private bool _isCopyToClipboardInProgress;

        /// <summary>
        /// Command to copy the current document to the clipboard as an image
        /// </summary>
        public DelegateCommand CopyToClipboardCommand
        {
            // Created on first access so the command exists before the flag setter raises
            // CanExecuteChanged on it.
            get { return _copyToClipboardCommand ?? (_copyToClipboardCommand = new DelegateCommand(CopyToClipboard, CopyToClipboardCanExecute)); }
        }

        private bool CopyToClipboardCanExecute()
        {
            return (!IsCopyToClipboardInProgress);
        }

        private void CopyToClipboard()
        {
            // Only raises the flag. The command stays disabled until something sets the flag back
            // to false.
            IsCopyToClipboardInProgress = true;
        }

        private DelegateCommand _copyToClipboardCommand;

        /// <summary>
        /// Rebuilds everything shown from the newly selected record. A record that is not AV9000
        /// clears the data. Any failure while decoding or tabulating also clears the data and the
        /// table instead of propagating.
        /// </summary>
        protected override void SelectedDiagnosticRecordChanged()
        {
            try
            {
                var isAv9000 = false;
                if (SelectedDiagnosticRecord != null)
                {
                    isAv9000 = SelectedDiagnosticRecord.Sensor == AV9000SensorIndex;
                }

                if (!isAv9000)
                {
                    SensorDiagnosticData = null;
                    SubMeasurements = new List<ExpandoObject>();
                    SpectrumDisplayData = new List<Point>();
                    // A null property name tells WPF to refresh every binding. The finally block
                    // raises it again on this path too.
                    OnPropertyChanged(null);
                    return;
                }

                // If the XML cannot be parsed into an AV9000 body, the exception lands in the
                // catch below, which resets the view.
                SensorDiagnosticData = SelectedDiagnosticRecord.Data.FromXml<TAV9000Body>();

                var measurements = new List<ExpandoObject>();
                var maxDataCount = 0;

                // The table needs as many rows as the longest measurement record. Shorter records
                // leave their column absent on later rows.
                for (var i = 0; i < SensorDiagnosticData.DiagFile.MeasurementData.MeasurementRecordCount; i++)
                {
                    var dataCount = SensorDiagnosticData.DiagFile.MeasurementData.GetMeasurementRecord(i).DataCount;
                    if (maxDataCount < dataCount)
                    {
                        maxDataCount = dataCount;
                    }
                }

                // Each row starts with only a one-based line number. The measurement columns are
                // added as dynamic members below.
                for (var i = 0; i < maxDataCount; i++)
                {
                    dynamic expando = new ExpandoObject();
                    expando.Line = (i + 1).ToString("0", CultureManager.UICulture);
                    measurements.Add(expando);
                }

                for (var i = 0; i < SensorDiagnosticData.DiagFile.MeasurementData.MeasurementRecordCount; i++)
                {
                    var measurementRecord = SensorDiagnosticData.DiagFile.MeasurementData.GetMeasurementRecord(i);
                    var eDataType = measurementRecord.DataType;

                    // Sample index n of every record goes into row n. Row n therefore holds one
                    // value per record label.
                    for (var subMeasurementIndex = 0; subMeasurementIndex < measurementRecord.DataCount; subMeasurementIndex++)
                    {
                        string value;
                        // ReSharper disable BoxingAllocation
                        switch (eDataType)
                        {
                            case eDataType.tInt16:
                                value = ((Int16)measurementRecord.GetData(subMeasurementIndex)).ToString(CultureManager.UICulture);
                                break;
                            case eDataType.tInt32:
                                value = ((Int32)measurementRecord.GetData(subMeasurementIndex)).ToString(CultureManager.UICulture);
                                break;
                            case eDataType.tUInt16:
                                value = ((UInt16)measurementRecord.GetData(subMeasurementIndex)).ToString(CultureManager.UICulture);
                                break;
                            case eDataType.tUInt32:
                                value = ((UInt32)measurementRecord.GetData(subMeasurementIndex)).ToString(CultureManager.UICulture);
                                break;
                            case eDataType.tFloat:
                                // Float samples show two decimals and integer samples show all
                                // digits, all in the UI culture.
                                value = ((float)measurementRecord.GetData(subMeasurementIndex)).ToString("0.00", CultureManager.UICulture);
                                break;
                            default:
                                // A data type without a case here aborts the whole table; the
                                // catch then leaves it empty.
                                throw new ArgumentOutOfRangeException();
                        }
                        ((IDictionary<String, Object>)measurements[subMeasurementIndex]).Add(measurementRecord.Label.Trim(), value);
                        // ReSharper enable BoxingAllocation
                    }
                }

                SubMeasurements = measurements;
                UpdateGraph();
            }
            catch
            {
                SensorDiagnosticData = null;
                // Resetting to an empty list rather than null keeps the table binding valid.
                SubMeasurements = new List<ExpandoObject>();
                SpectrumDisplayData = new List<Point>();
            }
            finally
            {
                // Runs on every path, including after a failure, so the UI never shows values from
                // the previous record.
                OnPropertyChanged(null);
            }
        }

        protected override void LevelUnitChanged()
        {
            OnPropertyChanged("LevelIn");
            OnPropertyChanged("RawLevel");
        }

        protected override void VelocityUnitChanged()
        {
            OnPropertyChanged("VelocityFps");
            OnPropertyChanged("RawVelocity");
            // In velocity mode the x-axis values and title use the velocity user unit, so the
            // spectrum must be rebuilt when that unit changes.
            UpdateGraph();
        }

        protected override void FlowUnitChanged()
        {
            OnPropertyChanged("FlowGpm");
        }

        protected override void TemperatureUnitChanged()
        {
            OnPropertyChanged("TemperatureC");
        }

        /// <summary>
        /// Redraws the spectrum from the current selections and sets both axis titles. It does
        /// nothing until a record is loaded, and a record without a spectrum clears the chart.
        /// </summary>
        private void UpdateGraph()
        {
            if (SensorDiagnosticData == null)
            {
                return;
            }

            if (SensorDiagnosticData.DiagFile.SpectrumCount <= 0)
            {
                SpectrumDisplayData = new List<Point>();
                return;
            }

            //Based on the scale selected update the graph data
            AdjustFftData();

            //Based on the x-axis update the x-axis title
            if (X_AxisSelected.Value == 1)
            {
                // The velocity title carries the current user unit, because AdjustFftData converts
                // the x values into that unit.
                XAxisTitle = Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Velocity + " (" + VelocityUserUnitText + ")";
            }
            else
            {
                XAxisTitle = Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_DopplerShift;
            }

            //Based on the y-axis update the y-axis title
            if (Y_AxisSelected.Value == 0)
            {
                YAxisTitle = Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Amplitude;
            }
            else
            {
                YAxisTitle = Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_AmplitudeDB;
            }
        }

        /// <summary>
        /// Builds one point per FFT bin. Amplitude is a fraction of full scale, or dB in log mode.
        /// Position is measured from the zero bin, in Hz or velocity.
        /// </summary>
        private void AdjustFftData()
        {
            if (SensorDiagnosticData.DiagFile.SpectrumCount <= 0)
            {
                return;
            }

            IList<Point> spectrumDataList = new List<Point>();
            // The selected scale's Value picks which stored spectrum is plotted.
            var spectrumData = SensorDiagnosticData.DiagFile.GetSpectrum(FftScaleSelected.Value);

            for (var i = 0; i < spectrumData.Bins; i++)
            {
                var yData = 0.0;
                var xData = 0.0;

                var udw = spectrumData.GetFFTDataRecord(i);

                yData = udw / FftFullScale;

                if (Y_AxisSelected.Value == 1)
                {
                    // The log of zero would be minus infinity, so zero bins take the spectrum's
                    // own dB_For_Zero value instead.
                    if (udw != 0)
                    {
                        // Base-10 log by change of base, so 10·log10 of the fraction. A full-scale
                        // word gives 0 dB before correction, and 6554 gives about −10 dB.
                        yData = 10.0 * Math.Log(yData) / Math.Log(10.0);
                        if (spectrumData.WordWidth == eWordWidth.ebits_16)
                        {
                            // Sixteen-bit spectra are shifted by the spectrum's dB_fs correction.
                            yData += spectrumData.dB_fs;
                        }
                        else
                        {
                            // Other word widths subtract 160·log10(2), about 48.16 dB.
                            yData -= 160.0 * (Math.Log(2.0) / Math.Log(10.0));
                        }
                    }
                    else
                    {
                        yData = spectrumData.dB_For_Zero;
                        if (spectrumData.WordWidth == eWordWidth.ebits_16)
                        {
                            yData += spectrumData.dB_fs;
                        }
                    }
                }                 //If this was a log-spectrum then get the log of the data point and add in the correction factor

                if (X_AxisSelected.Value == 0)
                {
                    // Bins below Zero_Bin give negative positions. For example, bin 10 with
                    // Zero_Bin 8 and Bin_Hz 2 plots at 4 Hz.
                    xData = (i - spectrumData.Zero_Bin) * spectrumData.Bin_Hz;    //If stage is in Hz then use th Hz data for the x-axis
                }
                else
                {
                    xData = (i - spectrumData.Zero_Bin) * spectrumData.Bin_Fps;    //Otherwise use the fps data for the x-axis
                    // Computed in fps first, then converted to the user's velocity unit.
                    xData = DataConverter.Convert(xData, MeasurementUnitType.VelocityFps, VelocityUserUnit);
                }

                // ReSharper disable BoxingAllocation
                var point = new Point(xData, yData);
                // ReSharper restore BoxingAllocation
                spectrumDataList.Add(point);
                // The axis range follows the first and last bins. With zero bins, both bounds keep
                // their earlier values.
                if (i == 0)
                {
                    X_AxisMin = xData;    //Set the x-axis minimum value to the x-axis data from the first element
                }

                if (i == spectrumData.Bins - 1)
                {
                    X_AxisMax = xData;    //Set teh x-axis maximum value to the x-axis data from the last element
                }
            }

            // A new list is assigned each time, so the reference check in the setter always passes
            // and the chart is notified.
            SpectrumDisplayData = spectrumDataList;
        }
    }
}
