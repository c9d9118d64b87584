/*
 * Turns a stored AV9000 diagnostic record into values for the diagnostic screen: header readings,
 * a grid of sub-measurement rows and an FFT spectrum as chart points. When the selected record
 * changes, SelectedDiagnosticRecordChanged parses its XML into SensorDiagnosticData, builds the
 * grid rows and calls UpdateGraph; any exception empties the display instead. UpdateGraph
 * recomputes SpectrumDisplayData, the X-axis range and the axis titles from the selected spectrum,
 * and it runs again whenever the scale, graph type, axis options or velocity unit change. The
 * header properties read SensorDiagnosticData directly and give null or an empty string while
 * there is none. A final OnPropertyChanged(null) refreshes them all.
 */
namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    using System;
    using System.Collections.Generic;
    using System.Dynamic;
    using System.Globalization;
    using System.IO;
    using System.Windows;
    using System.Xml;
    using System.Xml.Serialization;

    using Garlavia.Melmedor.DataModel;
    using Garlavia.Melmedor.DataModel.Converters;
    using Garlavia.Melmedor.Infrastructure.Properties;

    using Infralution.Localization.Wpf;

    using Microsoft.Practices.Prism.Commands;

    using Modbus.Garlavia.AV9000.Diagnostics;
    using Modbus.Garlavia.FS950.Enumerations;
    using Modbus.Garlavia.FS950.ExtensionMethods;
    using Modbus.Garlavia.FS950.FileLog;

    public class SensorDiagnosticAV9000ViewModel : SensorDiagnosticViewModelBase
    {
        public SensorDiagnosticAV9000ViewModel()
        {
            this.FftScaleOptions = new List<AV9000Item>
                                {
                                    new AV9000Item(Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Scale3, (int)ChannelId.Scale3),
                                    new AV9000Item(Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Scale4, (int)ChannelId.Scale4),
                                    new AV9000Item(Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Scale5, (int)ChannelId.Scale5)
                                };

            this.GraphTypeOptions = new List<AV9000Item>
                                {
                                    new AV9000Item(Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_GraphTypeLine, (int)GraphTypeOptionsEnum.Line),
                                    new AV9000Item(Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_GraphTypeBar, (int)GraphTypeOptionsEnum.Bar)
                                };

            this.X_AxisOptions = new List<AV9000Item>
                                {
                                    new AV9000Item(Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Hz, (int)X_AxisOptionsEnum.Hz),
                                    new AV9000Item(Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_fps, (int)X_AxisOptionsEnum.fps)
                                };
            this.Y_AxisOptions = new List<AV9000Item>
                                {
                                    new AV9000Item(Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Linear, (int)Y_AxisOptionsEnum.Linear),
                                    new AV9000Item(Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Log, (int)Y_AxisOptionsEnum.Log)
                                };

            // Defaults are picked by indexing each list with an enum value, which relies on that
            // value matching the item's position. Each setter calls UpdateGraph, which returns at
            // once here because no data is loaded yet.
            this.FftScaleSelected = this.FftScaleOptions[(int)FftScaleOptionsEnum.Scale3];
            this.GraphTypeSelected = this.GraphTypeOptions[(int)GraphTypeOptionsEnum.Line];
            this.X_AxisSelected = this.X_AxisOptions[(int)X_AxisOptionsEnum.fps];
            this.Y_AxisSelected = this.Y_AxisOptions[(int)Y_AxisOptionsEnum.Linear];
            this.X_AxisMin = 0;
            this.X_AxisMax = 1;
        }

        public string SensorTypeText
        {
            get
            {
                return FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.PortableAv9000);
            }
        }

        // Prefer the port from the file log extended info because it is more accurate indicator of where the data
        // actually came from.
        public int? PortNumber
        {
            get
            {
                // When a file log record was parsed, only the Port1 to Port4 sources yield a
                // number. Any other source gives null, with no fallback to the selected record's
                // port.
                if (this._diagRecord != null)
                {
                    switch (this._diagRecord.DataSource)
                    {
                        case ChannelSourceType.Port1:
                        case ChannelSourceType.Port2:
                        case ChannelSourceType.Port3:
                        case ChannelSourceType.Port4:
                            return (int)this._diagRecord.DataSource;
                    }
                }
                else if (this.SelectedDiagnosticRecord != null && this.SelectedDiagnosticRecord.PortNumber != null)
                {
                    return this.SelectedDiagnosticRecord.PortNumber;
                }

                return null;
            }
        }

        public DateTime? RecordTime
        {
            get
            {
                // Reading this property also copies the record's StandardTime into StandardTime,
                // so that value is updated whenever a binding reads RecordTime.
                if (this.SelectedDiagnosticRecord != null)
                {
                    this.StandardTime = this.SelectedDiagnosticRecord.StandardTime;
                }

                return this.SelectedDiagnosticRecord == null ? (DateTime?)null : this.SelectedDiagnosticRecord.RecordTime;
            }
        }

        public string FirmwareVersion
        {
            get
            {
                // An empty string rather than null is returned while no record is loaded, as for
                // the other text readings.
                if (this.SensorDiagnosticData == null)
                {
                    return String.Empty;
                }

                // Two decimals in the current UI culture, so for example 1.5 shows as 1.50.
                return this.SensorDiagnosticData.FirmwareVersion.ToString("F2", CultureInfo.CurrentUICulture);
            }
        }

        public float? LevelIn
        {
            get
            {
                if (this.SensorDiagnosticData == null)
                {
                    return null;
                }

                return this.SensorDiagnosticData.Level;
            }
        }

        public float? VelocityFps
        {
            get
            {
                if (this.SensorDiagnosticData == null)
                {
                    return null;
                }

                return this.SensorDiagnosticData.Velocity;
            }
        }

        public float? FlowGpm
        {
            get
            {
                if (this.SensorDiagnosticData == null)
                {
                    return null;
                }

                return this.SensorDiagnosticData.Flow;
            }
        }

        public float? TemperatureC
        {
            get
            {
                if (this.SensorDiagnosticData == null)
                {
                    return null;
                }

                return this.SensorDiagnosticData.RawTemperature;
            }
        }

        public float? Gain
        {
            get
            {
                if (this.SensorDiagnosticData == null)
                {
                    return null;
                }

                return this.SensorDiagnosticData.RawGain;
            }
        }

        public string MeasurementFlag
        {
            get
            {
                if (this.SensorDiagnosticData == null)
                {
                    return String.Empty;
                }

                // The flag is shown in upper-case hexadecimal after a localized prefix, so a flag
                // of 26 appears as the prefix followed by 1A.
                return $"{Resources.FS950_SensorDiagnostics_AV9000ViewModel_Hex}{this.SensorDiagnosticData.MeasurementFlag.ToString("X", CultureManager.UICulture)}";
            }
        }

        public float? RawLevel
        {
            get
            {
                if (this.SensorDiagnosticData == null)
                {
                    return null;
                }

                return this.SensorDiagnosticData.RawLevel;
            }
        }

        public float? RawVelocity
        {
            get
            {
                if (this.SensorDiagnosticData == null)
                {
                    return null;
                }

                return this.SensorDiagnosticData.RawVelocity;
            }
        }

        public string SerialNumber
        {
            get
            {
                if (this.SensorDiagnosticData == null)
                {
                    return String.Empty;
                }

                return this.SensorDiagnosticData.SerialNumber;
            }
        }

        public int? BestScale
        {
            get
            {
                if (this.SensorDiagnosticData == null)
                {
                    return null;
                }

                // BestScale and QualityParam are cast to int from the record body's BestScale and
                // Bins values.
                return (int)this.SensorDiagnosticData.BestScale;
            }
        }

        public int? QualityParam
        {
            get
            {
                if (this.SensorDiagnosticData == null)
                {
                    return null;
                }

                return (int)this.SensorDiagnosticData.Bins;
            }
        }

        public IList<StatRecord> SpectrumStatistics
        {
            get
            {
                if (this.SensorDiagnosticData != null)
                {
                    return this.SensorDiagnosticData.DiagFile.StatisticData.DataList;
                }

                // Without data an empty list is returned instead of null, so bound views get no
                // rows rather than a null source.
                IList<StatRecord> returnList = new List<StatRecord>();
                return returnList;
            }
        }

        public string YAxisTitle
        {
            get
            {
                return this._yAxisTitle;
            }

            set
            {
                this._yAxisTitle = value;
                this.OnPropertyChanged("YAxisTitle");
            }
        }

        public string XAxisTitle
        {
            get
            {
                return this._xAxisTitle;
            }

            set
            {
                this._xAxisTitle = value;
                this.OnPropertyChanged("XAxisTitle");
            }
        }

        /// <summary>
        /// Holds the parsed file log record only when the stored data was a full FileLogRecord, for
        /// PortNumber to read its DataSource. The bare-body and non-AV9000 paths set it to null.
        /// </summary>
        private Modbus.Garlavia.FS950.FileLog.IFileLogRecord _diagRecord;
        public List<ExpandoObject> SubMeasurements
        {
            get
            {
                return this._subMeasurements;
            }

            set
            {
                this._subMeasurements = value;
                this.OnPropertyChanged("SubMeasurements");
            }
        }

        public IList<AV9000Item> FftScaleOptions { get; set; }

        private string _yAxisTitle;
        private string _xAxisTitle;
        private AV9000Item _selectedScale;
        public AV9000Item FftScaleSelected
        {
            get
            {
                return this._selectedScale;
            }
            set
            {
                // Reference comparison: reselecting the same item does nothing, while a new item
                // raises the change and redraws the graph; the other selection setters behave the
                // same way.
                if (this._selectedScale == value)
                {
                    return;
                }

                this._selectedScale = value;
                this.OnPropertyChanged("FftScaleSelected");
                this.UpdateGraph();
            }
        }

        public IList<AV9000Item> Y_AxisOptions { get; set; }

        private AV9000Item _selectedYAxisOption;
        public AV9000Item Y_AxisSelected
        {
            get
            {
                return this._selectedYAxisOption;
            }
            set
            {
                if (this._selectedYAxisOption == value)
                {
                    return;
                }

                this._selectedYAxisOption = value;
                this.OnPropertyChanged("Y_AxisSelected");
                this.UpdateGraph();
            }
        }

        public IList<AV9000Item> X_AxisOptions { get; set; }

        private AV9000Item _selectedXAxisOption;
        public AV9000Item X_AxisSelected
        {
            get
            {
                return this._selectedXAxisOption;
            }
            set
            {
                if (this._selectedXAxisOption == value)
                {
                    return;
                }

                this._selectedXAxisOption = value;
                this.OnPropertyChanged("X_AxisSelected");
                this.UpdateGraph();
            }
        }

        private double _xAxisMin;
        public double X_AxisMin
        {
            get
            {
                return this._xAxisMin;
            }
            set
            {
                this._xAxisMin = value;
                this.OnPropertyChanged("X_AxisMin");
            }
        }

        private double _xAxisMax;
        public double X_AxisMax
        {
            get
            {
                return this._xAxisMax;
            }
            set
            {
                this._xAxisMax = value;
                this.OnPropertyChanged("X_AxisMax");
            }
        }

        public IList<AV9000Item> GraphTypeOptions { get; set; }

        private AV9000Item _selectedGraphTypeOption;

        public AV9000Item GraphTypeSelected
        {
            get
            {
                return this._selectedGraphTypeOption;
            }
            set
            {
                if (this._selectedGraphTypeOption == value)
                {
                    return;
                }

                this._selectedGraphTypeOption = value;
                this.OnPropertyChanged("GraphTypeSelected");
                this.UpdateGraph();
            }
        }

        private IList<Point> _spectrumDisplayList;
        private List<ExpandoObject> _subMeasurements = new List<ExpandoObject>();

        public IList<Point> SpectrumDisplayData
        {
            get
            {
                return this._spectrumDisplayList;
            }
            set
            {
                // The guard compares references, so the new lists assigned by UpdateGraph and
                // AdjustFftData always raise a change.
                if (this._spectrumDisplayList == value)
                {
                    return;
                }

                this._spectrumDisplayList = value;
                this.OnPropertyChanged("SpectrumDisplayData");
            }
        }

        /// <summary>
        /// Null until an AV9000 record parses successfully; every reading property and UpdateGraph
        /// test it first.
        /// </summary>
        private IAv9000RecordBody SensorDiagnosticData { get; set; }

        public bool IsCopyToClipboardInProgress
        {
            get
            {
                return this._isCopyToClipboardInProgress;
            }

            set
            {
                if (this._isCopyToClipboardInProgress == value)
                {
                    return;
                }

                this._isCopyToClipboardInProgress = value;
                // CanExecute depends on this flag, so the command is told to requery before
                // property listeners such as the view react.
                this.CopyToClipboardCommand.RaiseCanExecuteChanged();
                this.OnPropertyChanged("IsCopyToClipboardInProgress");
            }
        }

        private bool _isCopyToClipboardInProgress;
        private DelegateCommand _copyToClipboardCommand;

        public DelegateCommand CopyToClipboardCommand
        {
            get
            {
                // Created on first read and then reused, so RaiseCanExecuteChanged reaches the
                // same instance the UI bound to.
                return this._copyToClipboardCommand ?? (this._copyToClipboardCommand = new DelegateCommand(this.CopyToClipboard, this.CopyToClipboardCanExecute));
            }
        }

        private bool CopyToClipboardCanExecute()
        {
            return this.IsCopyToClipboardInProgress == false;
        }

        private void CopyToClipboard()
        {
            // The command only raises the flag; the view, listening for this property, renders the
            // graph and clears the flag.
            this.IsCopyToClipboardInProgress = true;
        }

        protected override void SelectedDiagnosticRecordChanged()
        {
            try
            {
                var isAv9000 = false;
                if (this.SelectedDiagnosticRecord != null)
                {
                    isAv9000 = this.SelectedDiagnosticRecord.Sensor == Convert.ToInt32(SensorTypeId.Av9000);
                }

                // Records from other sensor types clear all parsed state, including the port
                // source, and refresh every binding.
                if (!isAv9000)
                {
                    this._diagRecord = null;
                    this.SensorDiagnosticData = null;
                    this.SubMeasurements = new List<ExpandoObject>();
                    this.SpectrumDisplayData = new List<Point>();
                    this.OnPropertyChanged(null);
                    return;
                }

                // Data wrapped in a FileLogRecord is parsed with its envelope, so the port source
                // is kept. A body of another type gives null here, and the following DiagFile
                // access throws into the catch below. Otherwise the string is taken as a bare
                // Av9000RecordBody.
                if (this.SelectedDiagnosticRecord.Data.IndexOf("<FileLogRecord>") >= 0)
                {
                    this._diagRecord = this.SelectedDiagnosticRecord.Data.FromXml<FileLogRecord>();
                    this.SensorDiagnosticData = this._diagRecord.RecordBody as Modbus.Garlavia.FS950.FileLog.IAv9000RecordBody;
                }
                else
                {
                    this._diagRecord = null;
                    var serializer = new XmlSerializer(typeof(Av9000RecordBody));
                    using (var xmlReader = XmlReader.Create(new StringReader(this.SelectedDiagnosticRecord.Data)))
                    {
                        this.SensorDiagnosticData = (Av9000RecordBody)serializer.Deserialize(xmlReader);
                    }
                }

                var dataRows = new List<ExpandoObject>();

                int maxCount = 0;

                // Find the maximum number of data points that was for any of the diagnostic messages.
                // Data Points may not be a uniform length for all of the messages.
                for (int i = 0; i < this.SensorDiagnosticData.DiagFile.MeasurementData.MeasurementRecordCount; i++)
                {
                    int count = this.SensorDiagnosticData.DiagFile.MeasurementData.GetMeasurementRecord(i).DataCount;
                    if (maxCount < count)
                    {
                        maxCount = count;
                    }
                }

                // Allocate the Dynamic Variables
                for (int i = 0; i < maxCount; i++)
                {
                    // Rows are numbered from 1 in the Line entry. Example: records with 3 and 5
                    // values give 5 rows, and rows 4 and 5 carry only Line and the second record's
                    // label.
                    dynamic dynamicVariable = new ExpandoObject();
                    dynamicVariable.Line = (i + 1).ToString("0", CultureManager.UICulture);
                    dataRows.Add(dynamicVariable);
                }

                for (int dataEntryIndex = 0; dataEntryIndex < this.SensorDiagnosticData.DiagFile.MeasurementData.MeasurementRecordCount; dataEntryIndex++)
                {
                    MeasRecord measRecord = this.SensorDiagnosticData.DiagFile.MeasurementData.GetMeasurementRecord(dataEntryIndex);
                    eDataType dataType = measRecord.DataType;

                    // Each value is stored under its trimmed label in the row for its index. A
                    // label repeated after trimming makes Add throw, which empties the display
                    // through the catch.
                    for (int dataRow = 0; dataRow < measRecord.DataCount; dataRow++)
                    {
                        string dataValue;
                        // Integer types print as plain numbers and R4 with two decimals, so
                        // 3.14159 becomes 3.14 with the UI culture's separator. An unknown type
                        // throws, which the catch turns into an empty display.
                        switch (dataType)
                        {
                            case eDataType.I2:
                                dataValue = ((short)measRecord.GetData(dataRow)).ToString(CultureManager.UICulture);
                                break;
                            case eDataType.I4:
                                dataValue = ((int)measRecord.GetData(dataRow)).ToString(CultureManager.UICulture);
                                break;
                            case eDataType.UI2:
                                dataValue = ((ushort)measRecord.GetData(dataRow)).ToString(CultureManager.UICulture);
                                break;
                            case eDataType.UI4:
                                dataValue = ((uint)measRecord.GetData(dataRow)).ToString(CultureManager.UICulture);
                                break;
                            case eDataType.R4:
                                dataValue = ((float)measRecord.GetData(dataRow)).ToString("0.00", CultureManager.UICulture);
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }

                        ((IDictionary<string, object>)dataRows[dataRow])
                            .Add(measRecord.Label.Trim(), dataValue);
                    }
                }

                // Assigning the rows raises SubMeasurements, which the view uses to rebuild its
                // grid columns.
                this.SubMeasurements = dataRows;

                this.UpdateGraph();
            }
            catch
            {
                // Any parse or build error leaves the screen empty rather than partly filled, and
                // the finally still refreshes every binding.
                this.SensorDiagnosticData = null;
                this.SubMeasurements = new List<ExpandoObject>();
                this.SpectrumDisplayData = new List<Point>();
            }
            finally
            {
                // A null property name tells listeners that every property changed, refreshing all
                // header readings at once.
                this.OnPropertyChanged(null);
            }
        }

        protected override void LevelUnitChanged()
        {
            // Only notifications are raised here; the bound values are read again from
            // SensorDiagnosticData.
            this.OnPropertyChanged("LevelIn");
            this.OnPropertyChanged("RawLevel");
        }

        protected override void VelocityUnitChanged()
        {
            this.OnPropertyChanged("VelocityFps");
            this.OnPropertyChanged("RawVelocity");
            // A velocity unit change also redraws the graph, because fps-axis X values are
            // converted to the user unit and the X title shows its unit text.
            this.UpdateGraph();
        }

        protected override void FlowUnitChanged()
        {
            this.OnPropertyChanged("FlowGpm");
        }

        protected override void TemperatureUnitChanged()
        {
            this.OnPropertyChanged("TemperatureC");
        }

        private void UpdateGraph()
        {
            // Returns without change while no record is loaded; otherwise the points are computed
            // before the axis titles.
            if (this.SensorDiagnosticData == null)
            {
                return;
            }

            // With no spectra, the chart is cleared and the method returns before the titles are
            // set, leaving the titles as they were.
            if (this.SensorDiagnosticData.DiagFile.SpectrumCount > 0)
            {
                this.AdjustFftData();
            }
            else
            {
                this.SpectrumDisplayData = new List<Point>();
                return;
            }

            if (this.X_AxisSelected.Value == (int)X_AxisOptionsEnum.fps)
            {
                // The fps axis title includes the current velocity unit text, and the Hz axis uses
                // the Doppler shift title.
                this.XAxisTitle = Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Velocity + " (" + this.VelocityUserUnitText + ")";
            }
            else
            {
                this.XAxisTitle = Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_DopplerShift;
            }

            // Log mode titles the Y axis as amplitude in dB, and linear mode as plain amplitude.
            this.YAxisTitle = this.Y_AxisSelected.Value == (int)Y_AxisOptionsEnum.Linear
                ? Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Amplitude
                : Resources.FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_AmplitudeDB;
        }

        /// <summary>
        /// Builds one chart point per bin of the spectrum picked by FftScaleSelected, whose Value
        /// is a channel id passed to GetSpectrum. It sets the X-axis range from the first and last
        /// bin.
        /// </summary>
        private void AdjustFftData()
        {
            if (this.SensorDiagnosticData.DiagFile.SpectrumCount <= 0)
            {
                return;
            }

            var data = new List<Point>();
            Spectrum scale = this.SensorDiagnosticData.DiagFile.GetSpectrum(this.FftScaleSelected.Value);

            for (int i = 0; i < scale.Bins; i++)
            {
                double x;
                var raw = scale.GetFFTDataRecord(i);
                // Linear Y is the raw value as a fraction of 65535, so raw 32768 gives about 0.5.
                var y = (double)raw / UInt16.MaxValue;

                if (this.Y_AxisSelected.Value == (int)Y_AxisOptionsEnum.Log)
                {
                    if (raw != 0)
                    {
                        // Log Y is 10 times log10 of that fraction, so raw 65535 gives 0 dB and
                        // raw 6554 about -10 dB. 16-bit spectra are then shifted by dB_fs, and
                        // others are lowered by 160 times log10(2), about 48.16 dB.
                        y = 10.0 * Math.Log(y) / Math.Log(10);
                        if (scale.WordWidth == eWordWidth.Bit16)
                        {
                            y += scale.dB_fs;
                        }
                        else
                        {
                            y -= 160 * (Math.Log(2) / Math.Log(10));
                        }
                    }
                    else
                    {
                        // A zero value has no finite logarithm, so the spectrum's dB_For_Zero is
                        // used instead, shifted by dB_fs for 16-bit spectra but never lowered by
                        // the 48.16 dB.
                        y = scale.dB_For_Zero;
                        if (scale.WordWidth == eWordWidth.Bit16)
                        {
                            y += scale.dB_fs;
                        }
                    }
                }

                if (this.X_AxisSelected.Value == (int)X_AxisOptionsEnum.Hz)
                {
                    // Bins are centred on Zero_Bin: with Zero_Bin 64 and Bin_Hz 2, bin 0 lands at
                    // -128 Hz and bin 64 at 0.
                    x = (i - scale.Zero_Bin) * scale.Bin_Hz;
                }
                else
                {
                    x = (i - scale.Zero_Bin) * scale.Bin_Fps;
                    // Velocity positions are converted into the user's velocity unit, so the axis
                    // follows VelocityUserUnit.
                    x = DataConverter.Convert(x, MeasurementUnitType.Velocity, this.VelocityUserUnit);
                }

                var converted = new Point(x, y);

                data.Add(converted);

                // The limits come from the first and last bins, so the X range spans exactly the
                // plotted points; each assignment raises its own change.
                if (i == 0)
                {
                    this.X_AxisMin = x;
                }

                if (i == scale.Bins - 1)
                {
                    this.X_AxisMax = x;
                }
            }

            // The whole list is replaced at once, so the chart sees one change per redraw rather
            // than one per point.
            this.SpectrumDisplayData = data;
        }
    }
}
