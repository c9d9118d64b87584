/*
 * Shows one AV9000 diagnostic record as a set of readings, a table of sub-measurements and a
 * spectrum chart. When the base class reports a new selected record, the record's XML is parsed
 * into a body object. The table rows are built from that body, and UpdateGraph is called, which
 * has AdjustFftData turn the chosen spectrum into chart points and an x-axis range before the axis
 * titles are set. The four option lists feed selection properties, and a change to any of them, or
 * to the velocity unit, redraws the chart. Every reading property returns null while no body is
 * loaded.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Windows;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using Garlavia.Melmedor.FL900.DataFiles;
using Garlavia.Melmedor.Infrastructure.Properties;
using Infralution.Localization.Wpf;
using Modbus.Garlavia.AV9000.Diagnostics;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.FileLog;

namespace Garlavia.Melmedor.FL900.SensorDiagnostics
{
    public class SensorDiagnosticAV9000SmallViewModel : SensorDiagnosticViewModelBase
    {
        /// <summary>
        /// Records whose Sensor field equals this value are parsed here; any other record clears
        /// the body and the chart.
        /// </summary>
        private const int Av9000SensorId = 6;

        private string _yAxisTitle;

        private string _xAxisTitle;

        private double _xAxisMin;

        private double _xAxisMax;

        private IList<Point> _spectrumDisplayData;

        private AV9000Item _selectedScale;

        private AV9000Item _selectedXAxisOption;

        private AV9000Item _selectedYAxisOption;

        private AV9000Item _selectedGraphTypeOption;

        /// <summary>
        /// Starts as an empty list, so a bound table has rows to read before any record is
        /// selected.
        /// </summary>
        private List<ExpandoObject> _subMeasurements = new List<ExpandoObject>();

        /// <summary>
        /// The option lists are filled first because the default selections below index into them.
        /// </summary>
        public SensorDiagnosticAV9000SmallViewModel()
        {
            FftScaleOptions = new List<AV9000Item>
                                  {
                                      new AV9000Item(Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Scale3, (int)eScaleSelect.Scale3),
                                      new AV9000Item(Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Scale4, (int)eScaleSelect.Scale4),
                                      new AV9000Item(Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Scale5, (int)eScaleSelect.Scale5),                                      
                                  };
            GraphTypeOptions = new List<AV9000Item>
                                   {
                                       new AV9000Item(
                                           Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_GraphTypeLine, (int)AV9000Item.eGraphType.Line),
                                       new AV9000Item(
                                           Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_GraphTypeBar, (int)AV9000Item.eGraphType.Bar)
                                   };
            XAxisOptions = new List<AV9000Item>
                               {
                                   new AV9000Item(
                                       Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Hz, (int)AV9000Item.eXAxisOption.DopplerShift),
                                   new AV9000Item(
                                       Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_fps, (int)AV9000Item.eXAxisOption.Velocity)
                               };
            YAxisOptions = new List<AV9000Item>
                               {
                                   new AV9000Item(
                                       Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Linear, (int)AV9000Item.eYAxisOption.Linear),
                                   new AV9000Item(Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Log, (int)AV9000Item.eYAxisOption.Log)
                               };

            // Each of these assignments goes through a setter that calls UpdateGraph. That is
            // harmless here because SensorDiagnosticData is still null and UpdateGraph returns at
            // once. The x-axis defaults to the second option, velocity, rather than Doppler shift.
            FftScaleSelected = FftScaleOptions[0];
            GraphTypeSelected = GraphTypeOptions[0];
            XAxisSelected = XAxisOptions[1];
            YAxisSelected = YAxisOptions[0];
            // This range is only the starting value. AdjustFftData replaces it with the first and
            // last bin positions once a spectrum is drawn.
            XAxisMin = 0.0;
            XAxisMax = 1.0;
        }

        /// <summary>
        /// Null means no AV9000 record is loaded, which turns every nullable reading into null and
        /// makes UpdateGraph do nothing.
        /// </summary>
        private IAV9000Body SensorDiagnosticData { get; set; }

        public string SensorTypeText
        {
            get { return TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.AV9000); }
        }

        /// <summary>
        /// Only the four port sources give a number, namely the enum's own integer value. Any other
        /// data source, or no data, gives null.
        /// </summary>
        public int? PortNumber
        {
            get
            {
                if (SensorDiagnosticData != null)
                {
                    var portNum = SensorDiagnosticData.DataSource;
                    switch (portNum)
                    {
                        case TNBLDataSource.eDataSourceID.Port1:
                        case TNBLDataSource.eDataSourceID.Port2:
                        case TNBLDataSource.eDataSourceID.Port3:
                        case TNBLDataSource.eDataSourceID.Port4:
                            return (int)portNum;
                    }
                }

                return null;
            }
        }

        public DateTime? RecordTime
        {
            get { return SensorDiagnosticData == null ? null : new DateTime?(SensorDiagnosticData.Timestamp); }
        }

        public float? LevelIn
        {
            get { return SensorDiagnosticData == null ? null : new float?(SensorDiagnosticData.CalculatedLevel); }
        }

        public float? VelocityFps
        {
            get { return SensorDiagnosticData == null ? null : new float?(SensorDiagnosticData.CalculatedVelocity); }
        }

        public float? FlowGpm
        {
            get { return SensorDiagnosticData == null ? null : new float?(SensorDiagnosticData.CalculatedFlow); }
        }

        public float? TemperatureC
        {
            get { return SensorDiagnosticData == null ? null : new float?(SensorDiagnosticData.RawTemperature); }
        }

        public float? Gain
        {
            get { return SensorDiagnosticData == null ? null : new float?(SensorDiagnosticData.RawGain); }
        }

        /// <summary>
        /// Gives an empty string, not null, when no data is loaded. Otherwise the resource prefix
        /// is followed by uppercase hex with no padding, so a flag of 26 gives the prefix then
        /// "1A".
        /// </summary>
        public string MeasurementFlag
        {
            get 
            {
                return SensorDiagnosticData == null
                       ? string.Empty
                           : string.Format("{0}{1}", Resources.FL900_SensorDiagnostics_AV9000ViewModel_Hex,
                                           SensorDiagnosticData.RawMeasurementFlag.ToString("X", CultureManager.UICulture));
            }
        }

        public float? RawLevel
        {
            get { return SensorDiagnosticData == null ? null : new float?(SensorDiagnosticData.RawLevel); }
        }

        public float? RawVelocity
        {
            get
            {
                return SensorDiagnosticData == null ? null : new float?(SensorDiagnosticData.RawVelocity);
            }
        }

        public int? BestScale
        {
            get { return SensorDiagnosticData == null ? null : new int?((int)SensorDiagnosticData.BestScale); }
        }

        public int? QualityParam
        {
            get { return SensorDiagnosticData == null ? null : new int?((int)SensorDiagnosticData.Quality); }
        }

        public string YAxisTitle
        {
            get { return _yAxisTitle; }
            set
            {
                _yAxisTitle = value;
                OnPropertyChanged("YAxisTitle");
            }
        }

        public string XAxisTitle
        {
            get { return _xAxisTitle; }
            set
            {
                _xAxisTitle = value;
                OnPropertyChanged("XAxisTitle");
            }
        }

        public double XAxisMin
        {
            get { return _xAxisMin; }
            set
            {
                _xAxisMin = value;
                OnPropertyChanged("XAxisMin");
            }
        }

        public double XAxisMax
        {
            get { return _xAxisMax; }
            set
            {
                _xAxisMax = value;
                OnPropertyChanged("XAxisMax");
            }
        }

        /// <summary>
        /// The guard compares references, so assigning a newly built list always raises the change
        /// even if its points are equal.
        /// </summary>
        public IList<Point> SpectrumDisplayData
        {
            get { return _spectrumDisplayData; }
            set
            {
                if (_spectrumDisplayData == value)
                {
                    return;
                }

                _spectrumDisplayData = value;
                OnPropertyChanged("SpectrumDisplayData");
            }
        }

        /// <summary>
        /// The setter raises a change on every assignment and does not compare values, so the whole
        /// table is replaced at once rather than edited in place.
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

        public IList<AV9000Item> FftScaleOptions { get; set; }

        /// <summary>
        /// The selected item's Value is passed to GetSpectrum as the spectrum to draw.
        /// </summary>
        public AV9000Item FftScaleSelected
        {
            get { return _selectedScale; }
            set
            {
                // A reference-equality guard, so choosing the same item again does not redraw the
                // chart; a different item always calls UpdateGraph.
                if (_selectedScale == value)
                {
                    return;
                }

                _selectedScale = value;
                OnPropertyChanged("FftScaleSelected");
                UpdateGraph();
            }
        }

        public IList<AV9000Item> XAxisOptions { get; set; }

        /// <summary>
        /// Chooses whether AdjustFftData gives x values in Hz from Bin_Hz or in velocity from
        /// Bin_Fps, and which title UpdateGraph sets.
        /// </summary>
        public AV9000Item XAxisSelected
        {
            get { return _selectedXAxisOption; }
            set
            {
                if (_selectedXAxisOption == value)
                {
                    return;
                }

                _selectedXAxisOption = value;
                OnPropertyChanged("XAxisSelected");
                UpdateGraph();
            }
        }

        public IList<AV9000Item> YAxisOptions { get; set; }

        /// <summary>
        /// Chooses linear amplitude or the decibel conversion in AdjustFftData, and the matching
        /// y-axis title.
        /// </summary>
        public AV9000Item YAxisSelected
        {
            get { return _selectedYAxisOption; }
            set
            {
                if (_selectedYAxisOption == value)
                {
                    return;
                }

                _selectedYAxisOption = value;
                OnPropertyChanged("YAxisSelected");
                UpdateGraph();
            }
        }

        public IList<AV9000Item> GraphTypeOptions { get; set; }

        /// <summary>
        /// Like the other selections, a change here triggers a redraw, but no code shown here reads
        /// this value.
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
        /// Rebuilds the whole view from the selected record. Every path, including the early return
        /// and the catch, ends in the finally block, which refreshes all bindings.
        /// </summary>
        protected override void SelectedDiagnosticRecordChanged()
        {
            try
            {
                var isSensorAv9000 = false;
                if (SelectedDiagnosticRecord != null)
                {
                    isSensorAv9000 = SelectedDiagnosticRecord.Sensor == Av9000SensorId;
                }

                // With no record, or a record from another sensor, the body and chart are cleared
                // and the method returns. The finally block then raises the refresh again.
                if (!isSensorAv9000)
                {
                    SensorDiagnosticData = null;
                    SpectrumDisplayData = null;
                    OnPropertyChanged(null);
                    return;
                }

                // Parsing can throw on malformed XML; the catch below then clears the view.
                SensorDiagnosticData = SelectedDiagnosticRecord.Data.FromXml<TAV9000Body>();

                var measurementData = new List<ExpandoObject>();
                var measSubSpectrumCount = 0;

                // First pass: finds the largest DataCount over all records, so the table has
                // enough rows. For example, counts of 3, 5 and 2 give 5 rows.
                for (var i = 0; i < SensorDiagnosticData.DiagFile.MeasurementData.MeasurementRecordCount; i++)
                {
                    var c = SensorDiagnosticData.DiagFile.MeasurementData.GetMeasurementRecord(i).DataCount;
                    if (measSubSpectrumCount < c)
                    {
                        measSubSpectrumCount = c;
                    }
                }

                // Each row starts with a one-based "Line" column, formatted with the UI culture.
                for (var i = 0; i < measSubSpectrumCount; i++)
                {
                    dynamic subMeasData = new ExpandoObject();
                    subMeasData.Line = (i + 1).ToString("0", CultureManager.UICulture);
                    measurementData.Add(subMeasData);
                }

                // Second pass: each record becomes a column named by its trimmed label, and its
                // j-th value goes into row j. A record with fewer values simply has no entry in
                // the later rows.
                for (var i = 0; i < SensorDiagnosticData.DiagFile.MeasurementData.MeasurementRecordCount; i++)
                {
                    var measRec = SensorDiagnosticData.DiagFile.MeasurementData.GetMeasurementRecord(i);
                    var dataType = measRec.DataType;
                    for (var j = 0; j < measRec.DataCount; j++)
                    {
                        string subMeasVal;
                        // The boxed value is unboxed to the record's declared type. A type not
                        // listed here throws, which ends in the catch and clears everything.
                        switch (dataType)
                        {
                            case eDataType.Short:
                                subMeasVal = ((short)measRec.GetData(j)).ToString(CultureManager.UICulture);
                                break;
                            case eDataType.Int:
                                subMeasVal = ((int)measRec.GetData(j)).ToString(CultureManager.UICulture);
                                break;
                            case eDataType.UShort:
                                subMeasVal = ((ushort)measRec.GetData(j)).ToString(CultureManager.UICulture);
                                break;
                            case eDataType.UInt:
                                subMeasVal = ((uint)measRec.GetData(j)).ToString(CultureManager.UICulture);
                                break;
                            case eDataType.Float:
                                // Float values are shown with two decimals, while the integer
                                // types use their default format.
                                subMeasVal = ((float)measRec.GetData(j)).ToString("0.00", CultureManager.UICulture);
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }

                        // append data to array of expandos
                        ((IDictionary<String, Object>)measurementData[j]).Add(measRec.Label.Trim(), subMeasVal);
                    }
                }

                // The finished list is assigned only after every record is processed, so a failure
                // part way through never shows a half-built table.
                SubMeasurements = measurementData;

                UpdateGraph();
            }
            catch
            {
                // Any failure while parsing or building the table leaves the view empty, not
                // partly filled.
                SensorDiagnosticData = null;
                SpectrumDisplayData = null;
                SubMeasurements = new List<ExpandoObject>();
            }
            finally
            {
                OnPropertyChanged(null);
            }
        }

        /// <summary>
        /// Raises changes for the level values so bindings read them again after the unit changes.
        /// </summary>
        protected override void LevelUnitChanged()
        {
            OnPropertyChanged("LevelIn");
            OnPropertyChanged("RawLevel");
        }

        /// <summary>
        /// Besides refreshing the velocity values, this redraws the chart, because velocity x
        /// values are converted to the user unit and the x title includes the unit text.
        /// </summary>
        protected override void VelocityUnitChanged()
        {
            OnPropertyChanged("VelocityFps");
            OnPropertyChanged("RawVelocity");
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
        /// Does nothing until a body is loaded. Otherwise it recomputes the points through
        /// AdjustFftData and then sets both axis titles from the current selections.
        /// </summary>
        private void UpdateGraph()
        {
            if (SensorDiagnosticData == null)
            {
                return;
            }

            // Without any stored spectrum, the chart is cleared and the axis titles are not touched.
            if (SensorDiagnosticData.DiagFile.SpectrumCount <= 0)
            {
                SpectrumDisplayData = null;
                return;
            }

            AdjustFftData();

            // The velocity title includes VelocityUserUnitText, so it follows the same unit that
            // AdjustFftData converts to.
            XAxisTitle = XAxisSelected.Value == (int)AV9000Item.eXAxisOption.DopplerShift 
                ? Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_DopplerShift 
                : string.Format("{0} ({1})", Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Velocity, VelocityUserUnitText);
            YAxisTitle = YAxisSelected.Value == (int)AV9000Item.eYAxisOption.Linear ? 
                Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Amplitude : 
                Resources.FL900_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_AmplitudeDB;
        }

        /// <summary>
        /// Builds one chart point per bin of the selected spectrum and sets the x-axis range from
        /// the first and last bins. If the spectrum has zero bins, an empty list is shown and the
        /// previous range is kept.
        /// </summary>
        private void AdjustFftData()
        {
            if (SensorDiagnosticData.DiagFile.SpectrumCount <= 0)
            {
                return;
            }

            var data = new List<Point>();

            var spectrum = SensorDiagnosticData.DiagFile.GetSpectrum(FftScaleSelected.Value);
            for (var i = 0; i < spectrum.Bins; i++)
            {
                double xAxisVal;

                var spectrumDataRecord = spectrum.GetFFTDataRecord(i);

                // Raw bin values are divided by 65535. For example, a raw value of 32768 gives
                // about 0.5.
                var yAxisVal = spectrumDataRecord / (double)ushort.MaxValue;
                // In log mode the value becomes 10·log10(y), so y = 0.01 gives -20 dB. A 16-bit
                // spectrum then adds its dB_fs offset. Any other word width subtracts
                // 160·log10(2), about 48.16 dB.
                if(YAxisSelected.Value == (int)AV9000Item.eYAxisOption.Log)
                {
                    // A zero bin cannot take a logarithm, because log of 0 is minus infinity. It
                    // takes the spectrum's dB_For_Zero instead, plus dB_fs only for 16-bit words.
                    if (spectrumDataRecord != default(ulong))
                    {
                        yAxisVal = 10.0 * Math.Log(yAxisVal) / Math.Log(10.0);
                        if (spectrum.WordWidth == eWordWidth._16)
                        {
                            yAxisVal += spectrum.dB_fs;
                        }
                        else
                        {
                            yAxisVal -= 160.0 * (Math.Log(2.0) / Math.Log(10.0));
                        }
                    }
                    else
                    {
                        yAxisVal = spectrum.dB_For_Zero;
                        if (spectrum.WordWidth == eWordWidth._16)
                        {
                            yAxisVal += spectrum.dB_fs;
                        }
                    }
                }

                // The x value is the bin's offset from Zero_Bin times the bin width. For example,
                // Zero_Bin 64, i = 70 and Bin_Hz 10 give 60 Hz, and bins below Zero_Bin give
                // negative shifts.
                if(XAxisSelected.Value == (int)AV9000Item.eXAxisOption.DopplerShift)
                {
                    xAxisVal = (i - spectrum.Zero_Bin)*spectrum.Bin_Hz;
                }
                else
                {
                    // Velocity is first found from Bin_Fps and then converted into the user's
                    // chosen velocity unit.
                    xAxisVal = (i - spectrum.Zero_Bin) * spectrum.Bin_Fps;
                    xAxisVal = DataConverter.Convert(
                        xAxisVal, MeasurementUnitType.Velocity, VelocityUserUnit);
                }

                var point = new Point(xAxisVal, yAxisVal);
                data.Add(point);      
            
                // The axis range runs from the first bin's x value to the last bin's x value. Each
                // setter raises its own change, once per redraw.
                if (i == 0)
                {
                    XAxisMin = xAxisVal;
                }

                if (i == spectrum.Bins - 1)
                {
                    XAxisMax = xAxisVal;
                }
            }

            // The list is assigned only after the loop finishes, so the chart always gets a
            // complete set of points.
            SpectrumDisplayData = data;
        }
    }
}
