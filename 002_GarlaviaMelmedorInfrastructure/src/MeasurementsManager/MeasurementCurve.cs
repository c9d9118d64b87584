#region Using Directives

using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using Garlavia.Melmedor.Infrastructure.Chart;
using Garlavia.Melmedor.Infrastructure.Data;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;

using Microsoft.Practices.ServiceLocation;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

#endregion

namespace Garlavia.Melmedor.Infrastructure.MeasurementsManager
{
    /// <summary>
    ///   Contains the relevant data required to graph curves.
    /// </summary>
    public class MeasurementCurve : INotifyPropertyChanged
    {
        // Used to handle and fill missing data intervals
        private static readonly TimeSpan MissingTimeInterval = new TimeSpan(0, 60, 0);
        /// <summary>
        /// A gap between consecutive readings longer than MissingTimeInterval (60 minutes) gets a
        /// NaN point placed MissingIncrement (1 ms) after the earlier reading, so the NaN still
        /// sorts between the two real points.
        /// </summary>
        private static readonly TimeSpan MissingIncrement = new TimeSpan(0, 0, 0, 0, 1);

        #region Fields

        private string _label;
        private DateTime _rangeStart;
        private DateTime _rangeEnd;
        private IList<DateTime> _x;
        private IList<double> _y;
        private Color _color;
        private GraphBrush _fillBrush;
        private LineStyle _lineStyle;

        #endregion Fields

        #region Events

        /// <summary>
        ///   Notifies clients that a property value has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events

        #region Properties

        /// <summary>
        ///   Gets the data channel associated with the measurement curve.
        /// </summary>
        public IDataChannel DataChannel { get; private set; }

        /// <summary>
        ///   Gets a value indicating whether the measurement curve is stale.
        /// </summary>
        public bool IsStale { get; private set; }

        /// <summary>
        ///   Gets or sets the measurement curve label.
        /// </summary>
        /// <value>
        ///   The measurement curve label.
        /// </value>
        public string Label
        {
            get { return _label; }
            set
            {
                _label = value;
                OnPropertyChanged("Label");
            }
        }

        /// <summary>
        ///   Gets or sets the measurement data.
        /// </summary>
        /// <value>
        ///   The measurement X and Y data.
        /// </value>
        private IList<Tuple<DateTime, double>> Measurements { get; set; }

        /// <summary>
        ///   Gets or sets the measurement range start.
        /// </summary>
        /// <value>
        ///   The measurement range start.
        /// </value>
        public DateTime RangeStart
        {
            get { return _rangeStart; }
            set
            {
                // Only a real change marks the curve stale. X and Y are not refiltered here, so
                // ApplySettings must be called after the range moves.
                if (value == _rangeStart)
                {
                    return;
                }

                _rangeStart = value;
                IsStale = true;
            }
        }

        /// <summary>
        ///   Gets or sets the measurement range end.
        /// </summary>
        /// <value>
        ///   The measurement range end.
        /// </value>
        public DateTime RangeEnd
        {
            get { return _rangeEnd; }
            set
            {
                if (value == _rangeEnd)
                {
                    return;
                }

                _rangeEnd = value;
                IsStale = true;
            }
        }

        /// <summary>
        ///   Gets or sets the measurement X data.
        /// </summary>
        /// <value>
        ///   The measurement X data.
        /// </value>
        public IList<DateTime> X
        {
            get { return _x; }
            set
            {
                // ApplySettings always assigns fresh lists, so this reference check never
                // suppresses the notification for a rebuilt series.
                if (ReferenceEquals(value, _x))
                {
                    return;
                }

                _x = value;
                OnPropertyChanged("X");
            }
        }

        /// <summary>
        ///   Gets or sets the measurement Y data.
        /// </summary>
        /// <value>
        ///   The measurement Y data.
        /// </value>
        public IList<double> Y
        {
            get { return _y; }
            set
            {
                if (ReferenceEquals(value, _y))
                {
                    return;
                }

                _y = value;
                OnPropertyChanged("Y");
            }
        }

        /// <summary>
        ///   Gets the measurement axis data.
        /// </summary>
        /// <value>
        ///   The axis associated to the measurement curves.
        /// </value>
        public AxisDouble Axis { get; private set; }

        /// <summary>
        ///   Gets or sets the curve color.
        /// </summary>
        /// <value>
        ///   The color of the curve.
        /// </value>
        public Color Color
        {
            get { return _color; }
            set
            {
                if (ReferenceEquals(value, _color))
                {
                    return;
                }

                _color = value;
                OnPropertyChanged("Color");
            }
        }

        /// <summary>
        ///   Gets or sets the fill brush.
        /// </summary>
        /// <value>
        ///   The fill brush.
        /// </value>
        public GraphBrush FillBrush
        {
            get { return _fillBrush; }
            set
            {
                if (value.Equals(_fillBrush))
                {
                    return;
                }

                _fillBrush = value;
                OnPropertyChanged("FillBrush");
            }
        }

        /// <summary>
        ///   Gets or sets the curve line style.
        /// </summary>
        /// <value>
        ///   The curve line style.
        /// </value>
        public LineStyle LineStyle
        {
            get { return _lineStyle; }
            set
            {
                if (ReferenceEquals(value, _lineStyle))
                {
                    return;
                }

                _lineStyle = value;
                OnPropertyChanged("LineStyle");
            }
        }

        private AxisDouble OriginalAxis { get; set; }

        private Color OriginalColor { get; set; }

        private GraphBrush OriginalFillBrush { get; set; }

        private LineStyle OriginalLineStyle { get; set; }

        #endregion Properties

        /// <summary>
        ///   Initializes a new instance of the <see cref="MeasurementCurve" />
        ///   class.
        /// </summary>
        /// <param name="measurementRecords">The measurement records.</param>
        /// <param name="measurementKey">The measurements key that identifies which data to gather.</param>
        /// <param name="dataChannel">The data channel.</param>
        /// <param name="rangeStart">The range start.</param>
        /// <param name="rangeEnd">The range end.</param>
        /// <exception cref="System.ArgumentNullException">
        ///   measurementRecords is null - or - measurementKey is null -
        ///   or - dataChannel is null
        /// </exception>
        public MeasurementCurve(IEnumerable<MeasurementsRecord> measurementRecords, string measurementKey, IDataChannel dataChannel,
            DateTime rangeStart, DateTime rangeEnd)
        {
            if (measurementRecords == null)
            {
                throw new ArgumentNullException("measurementRecords");
            }

            if (measurementKey == null)
            {
                throw new ArgumentNullException("measurementKey");
            }

            if (dataChannel == null)
            {
                throw new ArgumentNullException("dataChannel");
            }

            // The channel and range must be set before ApplySettings and BuildLabel below, which
            // both read them.
            DataChannel = dataChannel;
            RangeStart = rangeStart;
            RangeEnd = rangeEnd;

            // Default styling is looked up per channel type, by the setting name followed by the
            // ChannelType text. Each value read from settings must name an entry in the matching
            // Colors, LineStyles or GraphBrushes table.
            GraphSettings graphSettings = ServiceLocator.Current.GetInstance<GraphSettings>();

            string color = graphSettings.Settings["GraphDefaultChannelColor" + dataChannel.ChannelType]
                .CurrentValue;
            Color = Color.Colors[color];

            string lineStyle = graphSettings.Settings["GraphDefaultChannelLineStyle" + dataChannel.ChannelType]
                .CurrentValue;
            LineStyle = LineStyle.LineStyles[lineStyle];

            string fillBrush = graphSettings.Settings["GraphDefaultChannelFillBrush" + dataChannel.ChannelType]
                .CurrentValue;
            FillBrush = GraphBrush.GraphBrushes[fillBrush];

            // Measurements must exist before the label, axis and filtered series are built. The
            // channel handler is attached last, so a units change cannot reach a half-built curve.
            BuildBaseData(measurementRecords, measurementKey);
            Label = BuildLabel();
            InitializeAxis();
            ApplySettings();

            DataChannel.PropertyChanged += OnDataChannelPropertyChanged;
        }

        /// <summary>
        ///   Applies the settings.
        /// </summary>
        public void ApplySettings()
        {
            // The window is inclusive at both ends, and NaN break points inside it pass through to
            // keep the curve broken. Measurements stay in base units and are converted on every
            // call, so a display unit change recomputes Y from the stored values without
            // compounding conversions. X and Y use the same filter, so their counts match.
            X = Measurements.Where(item => item.Item1 >= RangeStart && item.Item1 <= RangeEnd).Select(item => item.Item1).ToList();

            Y = Measurements.Where(item => item.Item1 >= RangeStart && item.Item1 <= RangeEnd)
                .Select(item => DataConverter.Convert(item.Item2, DataChannel.BaseUnits, DataChannel.DisplayUnits))
                .ToList();
        }

        private void BuildBaseData(IEnumerable<MeasurementsRecord> measurementRecords, string measurementKey)
        {
            // Records with no value for the key are skipped. OrderBy is stable, so readings with
            // equal InstrumentTime keep their input order. Empty input yields an empty series.
            var measurementData = new List<Tuple<DateTime, double>>();

            // Sometimes we get measurement records that are out of time sequence order, so sort
            // the records.
            foreach (
                MeasurementsRecord record in
                    measurementRecords.Where(item => item.Measurements[measurementKey].HasValue)
                        .OrderBy(item => item.InstrumentTime)
                        .ToList())
            {
                // When the gap to the previous data point is longer than the missing time interval, add a NaN
                // point just after the previous one so the curve is broken across the gap
                if (measurementData.Count > 0 && (record.InstrumentTime - measurementData[measurementData.Count - 1].Item1) > MissingTimeInterval)
                {
                    // For example, readings at 10:00 and 11:30 differ by 90 minutes, so a NaN
                    // point is added at 10:00:00.001. A gap of exactly 60 minutes is not broken,
                    // because the test is strictly greater.
                    measurementData.Add(new Tuple<DateTime, double>(measurementData[measurementData.Count - 1].Item1 + MissingIncrement,
                        System.Double.NaN));
                }

                // Store the base (date, value) tuple
                measurementData.Add(new Tuple<DateTime, double>(record.InstrumentTime, record.Measurements[measurementKey].Value));
            }

            Measurements = measurementData;
        }

        private string BuildLabel()
        {
            string label = DataChannel.ShortName;

            // NA and NONE units add no suffix, so the label is just the short name.
            if (DataChannel.DisplayUnits != MeasurementUnitType.NA && DataChannel.DisplayUnits != MeasurementUnitType.NONE)
            {
                label += " (" + DataChannel.DisplayUnits.GetShortName() + ")";
            }

            return label;
        }

        private void InitializeAxis()
        {
            // Right now, the axes could interfer in terms of scale, but to avoid having any issue now
            // or in the future, we decide not to share with the main axis.  Not worth trying to find out
            // if the scale is identical before sharing axis and getting into a mess with those looking at the 
            // editor (not graph) and wondering why changing one is modifying others.
            Axis = new AxisDouble {Units = DataChannel.DisplayUnits, AxisPosition = AxisPosition.AxisPositions["Left"]};

            // The autoscale bounds are set before AutoScale is turned on, and the display range
            // starts out equal to them.
            Tuple<double, double> minMaxAxis = GetAxisDefaultMinMax();
            Axis.MinimumAutoScaleDisplayValue = minMaxAxis.Item1;
            Axis.MaximumAutoScaleDisplayValue = minMaxAxis.Item2;
            Axis.AutoScale = true;
            Axis.MinimumDisplayValue = minMaxAxis.Item1;
            Axis.MaximumDisplayValue = minMaxAxis.Item2;
        }

        private Tuple<double, double> GetAxisDefaultMinMax()
        {
            double min = 0.0;
            double max = 0.0;

            // NaN break points and infinite readings are excluded so they cannot set the range.
            // Min and max are taken in base units, then converted and rounded outward to whole
            // display units.
            List<Tuple<DateTime, double>> measurementsToConsider =
                Measurements.Where(
                    item =>
                        !System.Double.IsNaN(item.Item2) && !System.Double.IsInfinity(item.Item2) &&
                        !System.Double.IsNegativeInfinity(item.Item2) && !System.Double.IsPositiveInfinity(item.Item2)).ToList();

            if (measurementsToConsider.Any())
            {
                min = Math.Floor(DataConverter.Convert(measurementsToConsider.Min(item => item.Item2), DataChannel.BaseUnits,
                    DataChannel.DisplayUnits));
                max = Math.Ceiling(DataConverter.Convert(measurementsToConsider.Max(item => item.Item2), DataChannel.BaseUnits,
                    DataChannel.DisplayUnits));
            }

            // If the range between min and max is less than one, widen it by one on each side
            if (max - min < 1.0)
            {
                // For example, converted values from 2.3 to 7.6 give 2 to 8. A flat series at 5.0
                // gives 5 to 5, which is widened to 4 to 6. No usable values give 0 to 0, which is
                // widened to -1 to 1.
                min--;
                max++;
            }

            return new Tuple<double, double>(min, max);
        }

        /// <summary>
        ///   Restores the original settings.
        /// </summary>
        public void RestoreOriginalSettings()
        {
            // SaveOriginalSettings must have run first. Otherwise OriginalAxis is null and this
            // throws.
            Color = OriginalColor;
            FillBrush = OriginalFillBrush;
            LineStyle = OriginalLineStyle;

            // The saved values are copied onto the existing Axis instead of replacing it, so
            // anything holding this Axis keeps the same object. AutoScale is restored last, after
            // the ranges it works with.
            Axis.AxisPosition = OriginalAxis.AxisPosition;
            Axis.MinimumAutoScaleDisplayValue = OriginalAxis.MinimumAutoScaleDisplayValue;
            Axis.MaximumAutoScaleDisplayValue = OriginalAxis.MaximumAutoScaleDisplayValue;
            Axis.MinimumAllowableDisplayValue = OriginalAxis.MinimumAllowableDisplayValue;
            Axis.MaximumAllowableDisplayValue = OriginalAxis.MaximumAllowableDisplayValue;
            Axis.MinimumDisplayValue = OriginalAxis.MinimumDisplayValue;
            Axis.MaximumDisplayValue = OriginalAxis.MaximumDisplayValue;
            Axis.AutoScale = OriginalAxis.AutoScale;
        }

        /// <summary>
        ///   Save current settings as the original - so they can be restored to that initial point in the future if necessary.
        /// </summary>
        public void SaveOriginalSettings()
        {
            OriginalColor = Color;
            OriginalFillBrush = FillBrush;
            OriginalLineStyle = LineStyle;

            // A separate AxisDouble acts as a snapshot, so later edits to Axis do not alter the
            // saved values.
            OriginalAxis = new AxisDouble
            {
                AxisPosition = Axis.AxisPosition,
                MinimumAutoScaleDisplayValue = Axis.MinimumAutoScaleDisplayValue,
                MaximumAutoScaleDisplayValue = Axis.MaximumAutoScaleDisplayValue,
                MinimumAllowableDisplayValue = Axis.MinimumAllowableDisplayValue,
                MaximumAllowableDisplayValue = Axis.MaximumAllowableDisplayValue,
                MinimumDisplayValue = Axis.MinimumDisplayValue,
                MaximumDisplayValue = Axis.MaximumDisplayValue,
                AutoScale = Axis.AutoScale
            };
        }

        #region Event Handlers

        private void UpdateAxis()
        {
            Tuple<double, double> minMaxAxis = GetAxisDefaultMinMax();
            Axis.MinimumAutoScaleDisplayValue = minMaxAxis.Item1;
            Axis.MaximumAutoScaleDisplayValue = minMaxAxis.Item2;

            // With autoscale on, the display range snaps to the recomputed bounds and the units
            // switch directly. With autoscale off, the manual range is handed to Axis.Convert for
            // the new units.
            if (Axis.AutoScale)
            {
                Axis.AutoScale = false; // Turn it off and then on to refresh it
                Axis.AutoScale = true;
                Axis.MinimumDisplayValue = minMaxAxis.Item1;
                Axis.MaximumDisplayValue = minMaxAxis.Item2;
                Axis.Units = DataChannel.DisplayUnits;
            }
            else
            {
                Axis.Convert(DataChannel.DisplayUnits);
            }
        }

        private void UpdateDisplayUnits()
        {
            // ApplySettings runs first so Y is already in the new units when the label and axis
            // update. The null property name tells bindings that every property may have changed.
            ApplySettings();
            Label = BuildLabel();
            UpdateAxis();
            OnPropertyChanged(null);
        }

        /// <summary>
        ///   Called when [data channel property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="propertyChangedEventArgs">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void OnDataChannelPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (!(sender is IDataChannel))
            {
                return;
            }

            // Only DisplayUnits changes are handled. Other channel properties leave the curve
            // untouched.
            switch (propertyChangedEventArgs.PropertyName)
            {
                case "DisplayUnits":
                    UpdateDisplayUnits();
                    break;
            }
        }

        /// <summary>
        ///   Called when a property value changes.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
