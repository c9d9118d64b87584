#region Using Directives

using Garlavia.Melmedor.Infrastructure.Chart;
using Garlavia.Melmedor.Infrastructure.Data;

using Microsoft.Practices.ServiceLocation;

using System;
using System.Collections.Generic;

#endregion

namespace Garlavia.Melmedor.Infrastructure.MeasurementsManager
{
    /// <summary>
    ///   This class help manage generation of the measurement curves.
    /// </summary>
    public class MeasurementCurveManager
    {
        #region Fields

        private DateTime _rangeStart;
        private DateTime _rangeEnd;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the graph settings.
        /// </summary>
        /// <value>
        /// The graph settings.
        /// </value>
        public GraphSettings GraphSettings { get; set; }

        /// <summary>
        /// Holds one cached curve per channel, keyed by the channel's own equality.
        /// </summary>
        private Dictionary<IDataChannel, MeasurementCurve> MeasurementCurves { get; set; }

        private IMeasurementsManager MeasurementsManager { get; set; }

        /// <summary>
        ///   Gets or sets the measurement range start.
        /// </summary>
        /// <value>
        ///   The range start.
        /// </value>
        public DateTime RangeStart
        {
            get { return _rangeStart; }
            set
            {
                // Each assignment refilters every cached curve, so setting both ends costs two
                // passes.
                _rangeStart = value;
                UpdateCurveRanges();
            }
        }

        /// <summary>
        ///   Gets or sets the measurement range end.
        /// </summary>
        /// <value>
        ///   The range end.
        /// </value>
        public DateTime RangeEnd
        {
            get { return _rangeEnd; }
            set
            {
                _rangeEnd = value;
                UpdateCurveRanges();
            }
        }

        #endregion Properties

        /// <summary>
        ///   Initializes a new instance of the
        ///   <see cref="MeasurementCurveManager" />
        ///   class.
        /// </summary>
        public MeasurementCurveManager(IMeasurementsManager measurementsManager, DateTime rangeStart, DateTime rangeEnd)
        {
            if (measurementsManager == null)
            {
                throw new ArgumentNullException("measurementsManager");
            }

            MeasurementsManager = measurementsManager;
            // RangeStart and RangeEnd are set before MeasurementCurves exists, which is why
            // UpdateCurveRanges tolerates a null dictionary.
            RangeStart = rangeStart;
            RangeEnd = rangeEnd;
            MeasurementCurves = new Dictionary<IDataChannel, MeasurementCurve>();

            // Grab or fetch the settings to grab the default values for graph curves.
            GraphSettings = ServiceLocator.Current.GetInstance<GraphSettings>();
        }

        /// <summary>
        ///   Clears this instance.
        /// </summary>
        public void Clear()
        {
            MeasurementCurves.Clear();
        }

        /// <summary>
        ///   Gets the <see cref="MeasurementCurve"/> with the specified data channel.
        /// </summary>
        /// <value>
        ///   The <see cref="MeasurementCurve"/>.
        /// </value>
        /// <param name="dataChannel">The data channel.</param>
        /// <returns>
        ///   The <see cref="MeasurementCurve" />.
        /// </returns>
        /// <exception cref="ArgumentNullException">dataChannel is null</exception>
        public MeasurementCurve this[IDataChannel dataChannel]
        {
            get
            {
                // Curves are built on first request and then cached. Later changes to
                // MeasurementsManager.Measurements are not picked up until Clear empties the
                // cache. A null channel throws ArgumentNullException from ContainsKey.
                if (MeasurementCurves.ContainsKey(dataChannel))
                {
                    return MeasurementCurves[dataChannel];
                }

                string measurementKey = MeasurementsManager.GetMeasurementsRecordKey(dataChannel);
                var measurementCurve = new MeasurementCurve(MeasurementsManager.Measurements, measurementKey, dataChannel, RangeStart,
                    RangeEnd);
                MeasurementCurves.Add(dataChannel, measurementCurve);

                return measurementCurve;
            }
        }

        /// <summary>
        ///   Updates the curve ranges.
        /// </summary>
        public void UpdateCurveRanges()
        {
            if (MeasurementCurves == null)
            {
                return;
            }

            foreach (MeasurementCurve curve in MeasurementCurves.Values)
            {
                curve.RangeStart = RangeStart;
                curve.RangeEnd = RangeEnd;
                // The curve's range setters only mark it stale, so ApplySettings is needed to
                // refilter X and Y.
                curve.ApplySettings();
            }
        }
    }
}
