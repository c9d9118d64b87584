/*
 * Turns one stored diagnostic record into bindable values for an AV9000 sensor panel: scalar
 * readings, a table of sub-measurements and a plotted FFT spectrum. When the selected record
 * changes, SelectedDiagnosticRecordChanged checks that the record belongs to an Av9000 sensor,
 * deserializes its XML into a FileLogRecord, keeps the body in SensorDiagnosticData and builds the
 * table rows. UpdateGraph then calls AdjustFftData, which reads the spectrum picked by
 * FftScaleSelected and converts it to points using the chosen X and Y axis options, and afterwards
 * sets the axis titles. Every option setter and the velocity-unit change rerun UpdateGraph. The
 * reading getters return null or empty while no body is loaded.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Windows;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.AV9000.Diagnostics;
using Modbus.Garlavia.FS950.ExtensionMethods;
using Modbus.Garlavia.FS950.FileLog;
using Infralution.Localization.Wpf;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    public class SensorDiagnosticAV9000SmallViewModel : SensorDiagnosticViewModelBase
    {
        /// <summary>
        /// Deserialized record for the current selection, read by PortNumber. It is set to null
        /// when the selection is not an Av9000 record.
        /// </summary>
        private IFileLogRecord _diagRecord;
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
        /// Starts as an empty list so the table binding has a list to read before any record is
        /// selected.
        /// </summary>
        private List<ExpandoObject> _subMeasurements = new List<ExpandoObject>();

        /// <summary>
        /// The four option lists must exist before the selections below are assigned, because each
        /// selection indexes into its list. Each selection setter calls UpdateGraph, which returns
        /// at once here because SensorDiagnosticData is still null.
        /// </summary>
        public SensorDiagnosticAV9000SmallViewModel()
        {
            FftScaleOptions = new List<AV9000Item>
                                  {
                                      new AV9000Item(Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Scale3,0),
                                      new AV9000Item(Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Scale4, 1),
                                      new AV9000Item(Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Scale5, 2),
                                  };

            GraphTypeOptions = new List<AV9000Item>
                                   {
                                       new AV9000Item(Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_GraphTypeLine, 0),
                                       new AV9000Item(Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_GraphTypeBar, 1),
                                   };

            XAxisOptions = new List<AV9000Item>
                               {
                                   new AV9000Item(Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Hz,0),
                                   new AV9000Item(Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_fps, 1),
                               };

            YAxisOptions = new List<AV9000Item>
                               {
                                   new AV9000Item(Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Linear,0),
                                   new AV9000Item(Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Log, 1),
                               };

            FftScaleSelected = FftScaleOptions[0];
            GraphTypeSelected = GraphTypeOptions[0];
            // The X axis starts at index 1, velocity, rather than Doppler frequency; the other
            // three selections start at index 0.
            XAxisSelected = XAxisOptions[1];
            YAxisSelected = YAxisOptions[0];

            // Initial axis range of 0 to 1, kept until AdjustFftData sets it from the first and
            // last spectrum bins.
            XAxisMin = 0;
            XAxisMax = 1;
        }

        /// <summary>
        /// Body of the current record cast to IAv9000RecordBody. It is null when nothing or a
        /// non-Av9000 record is selected, or after a failure while loading, and every reading
        /// getter checks it first.
        /// </summary>
        private IAv9000RecordBody SensorDiagnosticData { get; set; }

        public string SensorTypeText
        {
            get { return FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.Av9000); }
        }

        /// <summary>
        /// Gives the integer value of the record's data source, but only for the three
        /// communication modules and the battery module. Any other source, or no record, gives
        /// null.
        /// </summary>
        public int? PortNumber
        {
            get
            {
                if(_diagRecord != null)
                {
                    var port = _diagRecord.DataSource;
                    switch (port)
                    {
                        case Modbus.Garlavia.FS950.Enumerations.ChannelSourceType.CommunicationModule1:
                        case Modbus.Garlavia.FS950.Enumerations.ChannelSourceType.CommunicationModule2:
                        case Modbus.Garlavia.FS950.Enumerations.ChannelSourceType.CommunicationModule3:
                        case Modbus.Garlavia.FS950.Enumerations.ChannelSourceType.BatteryModule:
                            return (int) port;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Reading this property also copies the selected record's StandardTime into the
        /// StandardTime property, so that value is refreshed whenever a binding reads the record
        /// time.
        /// </summary>
        public DateTime? RecordTime
        {
            get
            {
                if (SelectedDiagnosticRecord != null)
                {
                    StandardTime = SelectedDiagnosticRecord.StandardTime;
                }

                return (SelectedDiagnosticRecord == null)
                           ? (DateTime?) null
                           : SelectedDiagnosticRecord.RecordTime;
            }
        }

        public float? LevelIn
        {
            get
            {
                return SensorDiagnosticData == null
                           ? (float?) null
                           : SensorDiagnosticData.Level;
            }
        }

        public float? VelocityFps
        {
            get
            {
                return SensorDiagnosticData == null
                           ? (float?) null
                           : SensorDiagnosticData.Velocity;
            }
        }

        public float? FlowGpm
        {
            get
            {
                return SensorDiagnosticData == null
                           ? (float?) null
                           : SensorDiagnosticData.Flow;
            }
        }

        public float? TemperatureC
        {
            get
            {
                return SensorDiagnosticData == null
                           ? (float?) null
                           : SensorDiagnosticData.RawTemperature;
            }
        }

        public float? Gain
        {
            get
            {
                return SensorDiagnosticData == null
                           ? (float?) null
                           : SensorDiagnosticData.RawGain;
            }
        }

        /// <summary>
        /// Shows the flag as the hex prefix resource followed by uppercase hexadecimal digits in
        /// the UI culture; for example, a flag of 26 shows as the prefix plus 1A.
        /// </summary>
        public string MeasurementFlag
        {
            get
            {
                return SensorDiagnosticData == null
                           ? string.Empty
                           : string.Format("{0}{1}", Resources.FS950_SensorDiagnostics_AV9000ViewModel_Hex, SensorDiagnosticData.MeasurementFlag.ToString("X", CultureManager.UICulture));
            }
        }

        public float? RawLevel
        {
            get
            {
                return SensorDiagnosticData == null
                           ? (float?) null
                           : SensorDiagnosticData.RawLevel;
            }
        }

        public float? RawVelocity
        {
            get
            {
                return SensorDiagnosticData == null
                           ? (float?) null
                           : SensorDiagnosticData.RawVelocity;
            }
        }

        public int? BestScale
        {
            get
            {
                return SensorDiagnosticData == null
                           ? (int?) null
                           : (int) SensorDiagnosticData.BestScale;
            }
        }

        /// <summary>
        /// QualityParam shows the body's Bins value cast to int.
        /// </summary>
        public int? QualityParam
        {
            get
            {
                return SensorDiagnosticData == null
                           ? (int?) null
                           : (int) SensorDiagnosticData.Bins;
            }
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

        public IList<Point> SpectrumDisplayData
        {
            get { return _spectrumDisplayData; }
            set
            {
                // Assigning the same list instance raises no notification, so a new list is needed
                // for the chart to refresh.
                if (_spectrumDisplayData == value)
                    return;

                _spectrumDisplayData = value;
                OnPropertyChanged("SpectrumDisplayData");
            }
        }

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
        /// Its Value (0 to 2 in the options built above) is the spectrum index that AdjustFftData
        /// passes to GetSpectrum.
        /// </summary>
        public AV9000Item FftScaleSelected
        {
            get { return _selectedScale; }
            set
            {
                if (_selectedScale == value)
                    return;

                _selectedScale = value;
                OnPropertyChanged("FftScaleSelected");
                UpdateGraph();
            }
        }

        public IList<AV9000Item> XAxisOptions { get; set; }
        /// <summary>
        /// Value 0 plots the Doppler shift in Hz. Value 1 plots velocity converted to the user's
        /// velocity unit, and the axis title changes to match.
        /// </summary>
        public AV9000Item XAxisSelected
        {
            get { return _selectedXAxisOption; }
            set
            {
                if (_selectedXAxisOption == value)
                    return;

                _selectedXAxisOption = value;
                OnPropertyChanged("XAxisSelected");
                UpdateGraph();
            }
        }

        public IList<AV9000Item> YAxisOptions { get; set; }
        /// <summary>
        /// Value 1 switches AdjustFftData to decibels. Value 0 plots the raw amplitude as a
        /// fraction of 65535.
        /// </summary>
        public AV9000Item YAxisSelected
        {
            get { return _selectedYAxisOption; }
            set
            {
                if (_selectedYAxisOption == value)
                    return;

                _selectedYAxisOption = value;
                OnPropertyChanged("YAxisSelected");
                UpdateGraph();
            }
        }

        public IList<AV9000Item> GraphTypeOptions { get; set; }
        /// <summary>
        /// Changing this rebuilds the data only; the view's code-behind reads it just in its
        /// constructor to pick the chart type.
        /// </summary>
        public AV9000Item GraphTypeSelected
        {
            get { return _selectedGraphTypeOption; }
            set
            {
                if (_selectedGraphTypeOption == value)
                    return;

                _selectedGraphTypeOption = value;
                OnPropertyChanged("GraphTypeSelected");
                UpdateGraph();
            }
        }

        /// <summary>
        /// Rebuilds all derived state for the newly selected record. Any exception while
        /// deserializing, building the table or plotting is caught. The catch leaves the panel with
        /// no body, an empty table and an empty spectrum, and the finally block raises a change
        /// notification for all properties on every exit.
        /// </summary>
        protected override void SelectedDiagnosticRecordChanged()
        {
            try
            {
                bool isSA = false;
                if (SelectedDiagnosticRecord != null)
                {
                    // isSA is true only when the record's Sensor field equals the short value of
                    // the data-model Av9000 type. A null selection or a different sensor leaves it
                    // false.
                    isSA = SelectedDiagnosticRecord.Sensor == (short)FS950SensorTypes.GetCommonSensorType(Modbus.Garlavia.FS950.Enumerations.SensorType.Av9000);
                }

                if (!isSA)
                {
                    _diagRecord = null;
                    SensorDiagnosticData = null;
                    SubMeasurements = new List<ExpandoObject>();
                    SpectrumDisplayData = new List<Point>();
                    // A null property name tells bindings that every property changed, so all
                    // readings blank out together.
                    OnPropertyChanged(null);
                    return;
                }

                // An exception here, or a body that is not an IAv9000RecordBody, ends in the catch
                // block. In the second case the as-cast gives null and the loop below throws.
                _diagRecord = XmlSerialization.FromXml<FileLogRecord>(SelectedDiagnosticRecord.Data);
                SensorDiagnosticData = _diagRecord.RecordBody as IAv9000RecordBody;

                List<ExpandoObject> subMeasurements = new List<ExpandoObject>();
                // The table needs as many rows as the longest measurement record has values; for
                // example, records holding 3 and 5 values give 5 rows.
                int maxNumberOfSubmeasurements = 0;
                for (int i = 0; i < SensorDiagnosticData.DiagFile.MeasurementData.MeasurementRecordCount; i++)
                {
                    int subMeasurementCount = SensorDiagnosticData.DiagFile.MeasurementData.GetMeasurementRecord(i).DataCount;
                    if (maxNumberOfSubmeasurements < subMeasurementCount)
                        maxNumberOfSubmeasurements = subMeasurementCount;
                }

                for (int i = 0; i < maxNumberOfSubmeasurements; ++i)
                {
                    dynamic expando = new ExpandoObject();
                    // Each row starts with a Line column holding its 1-based number, formatted in
                    // the UI culture.
                    expando.Line = (i + 1).ToString("0", CultureManager.UICulture);
                    subMeasurements.Add(expando);
                }

                // Each measurement record becomes one column keyed by its trimmed label, with
                // value j written to row j. A record shorter than the longest one has no entry for
                // its column in the later rows. Two records with the same trimmed label make the
                // dictionary Add throw, which also ends in the catch block.
                for (int i = 0; i < SensorDiagnosticData.DiagFile.MeasurementData.MeasurementRecordCount; i++)
                {
                    MeasRecord meas = SensorDiagnosticData.DiagFile.MeasurementData.GetMeasurementRecord(i);
                    eDataType eType = meas.DataType;

                    for (int j = 0; j < meas.DataCount; j++)
                    {
                        string measurementTest;
                        switch (eType)
                        {
                            case eDataType.DT_I16:
                                measurementTest = ((short) meas.GetData(j)).ToString(CultureManager.UICulture);
                                break;
                            case eDataType.DT_I32:
                                measurementTest = ((int) meas.GetData(j)).ToString(CultureManager.UICulture);
                                break;
                            case eDataType.DT_U16:
                                measurementTest = ((ushort) meas.GetData(j)).ToString(CultureManager.UICulture);
                                break;
                            case eDataType.DT_U32:
                                measurementTest = ((uint) meas.GetData(j)).ToString(CultureManager.UICulture);
                                break;
							// Integer types are shown without formatting and floats with two
							// decimals, both in the UI culture. Any other data type throws, and
							// the catch then clears the whole table.
							case eDataType.DT_Float:
                                measurementTest = ((float) meas.GetData(j)).ToString("0.00", CultureManager.UICulture);
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }

                        ((IDictionary<string, object>)subMeasurements[j]).Add(meas.Label.Trim(), measurementTest);
                    }
                }

                // The table is published only after every record has been added, so a failure
                // partway through never shows a partial table.
                SubMeasurements = subMeasurements;

                // UpdateGraph runs after SensorDiagnosticData is set, because it returns early
                // while the body is null.
                UpdateGraph();
            }
            catch
            {
                SensorDiagnosticData = null;
                SubMeasurements = new List<ExpandoObject>();
                SpectrumDisplayData = new List<Point>();
            }
            finally
            {
                OnPropertyChanged(null);
            }
        }

        protected override void LevelUnitChanged()
        {
            OnPropertyChanged("LevelIn");
            OnPropertyChanged("RawLevel");
        }

        /// <summary>
        /// Velocity is the only unit change that also redraws the graph, because the velocity
        /// X-axis values and title depend on VelocityUserUnit.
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
        /// Does nothing until a body is loaded. With no spectra it publishes an empty point list;
        /// otherwise it rebuilds the points and then sets both axis titles from the current
        /// selections.
        /// </summary>
        private void UpdateGraph()
        {
            if (SensorDiagnosticData == null)
                return; 

            if (SensorDiagnosticData.DiagFile.SpectrumCount <= 0)
            {
                SpectrumDisplayData = new List<Point>();
                return;
            }

            AdjustFftData();

            XAxisTitle = (XAxisSelected.Value == 0) 
                ? Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_DopplerShift
                : string.Format("{0} ({1})", Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Velocity, VelocityUserUnitText);

            YAxisTitle = (YAxisSelected.Value == 0)
                             ? Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Amplitude
                             : Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_AmplitudeDB;
        }

        private void AdjustFftData()
        {
            if (SensorDiagnosticData.DiagFile.SpectrumCount <= 0)
                return;

            List<Point> graphPoints = new List<Point>();

            // FftScaleSelected.Value picks which spectrum in the diagnostic file is plotted.
            Spectrum spectrum = SensorDiagnosticData.DiagFile.GetSpectrum(FftScaleSelected.Value);

            for (int i = 0; i < spectrum.Bins; i++)
            {
                ulong iVal = spectrum.GetFFTDataRecord(i);
                // Each FFT word is divided by 65535, so 65535 maps to 1.0 and 32768 to about 0.5.
                double value = iVal / 65535d;

                if (YAxisSelected.Value == 1)
                {
                    if (iVal != 0)
                    {
                        // Converts to decibels as ten times the base-10 log; for example, a word
                        // of 655 gives about 0.01 and so about -20 dB. 16-bit spectra are then
                        // shifted by the spectrum's dB_fs, and other widths by minus 160 times
                        // log10(2), about -48.16 dB.
                        value = 10 * Math.Log(value) / Math.Log(10);
                        if (spectrum.WordWidth == eWordWidth.PS16BIT)
                            value += spectrum.dB_fs;
                        else
                            value -= 160 * (Math.Log(2) / Math.Log(10));
                    }
                    else
                    {
                        // A zero word would need the log of zero, so the spectrum's dB_For_Zero
                        // value is used instead, with the same dB_fs shift for 16-bit spectra.
                        value = spectrum.dB_For_Zero;
                        if (spectrum.WordWidth == eWordWidth.PS16BIT)
                            value += spectrum.dB_fs;
                    }
                }
                
                double xVal;
                if (XAxisSelected.Value == 0)
                {
                    // Positions are measured from Zero_Bin, so bins below it give negative values.
                    // With Zero_Bin 64 and Bin_Hz 10, bin 0 sits at -640 Hz.
                    xVal = (i - spectrum.Zero_Bin) * spectrum.Bin_Hz;
                }
                else
                {
                    xVal = (i - spectrum.Zero_Bin)*spectrum.Bin_Fps;
                    // Velocity is first computed in feet per second from Bin_Fps and then
                    // converted to the user's velocity unit.
                    xVal = DataConverter.Convert(xVal, MeasurementUnitType.Fps, VelocityUserUnit);
                }

                Point p = new Point(xVal, value);
                graphPoints.Add(p);
                // The axis range follows the first and last bins. When the spectrum has no bins,
                // the previous range stays and an empty list is published.
                if(i == 0)
                {
                    XAxisMin = xVal;
                }

                if(i == spectrum.Bins - 1)
                {
                    XAxisMax = xVal;
                }
                
            }

            SpectrumDisplayData = graphPoints;
        }
    }
}
