/*
 * Presents a program's flow-sensor settings to a WPF view. Each value property reads from and
 * writes through to the wrapped IFloTote3Settings, and when the value really changes it raises
 * PropertyChanged and ORs NonDestructiveModified into ProgramSettingsModifiedFlags. Range rules
 * live in the string indexer, which WPF queries per bound property through IDataErrorInfo. Both
 * Validate overloads reuse that indexer by reflecting over every public property name. Only the
 * sample count is cached locally, and Clear drops that cache together with the source values
 * before telling the view that everything changed.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure.ValidationRules;
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.FS950.ProgramSettings;

namespace Garlavia.Melmedor.FS950.Programming
{
    /// <summary>
    /// WPF data source for flo settings
    /// </summary>
    public class FloTote3Settings : INotifyPropertyChanged, IDataErrorInfo, IValidateData, IValidateDataWithErrorMessages
    {
        /// <summary>
        /// Source data
        /// </summary>
        private readonly IFloTote3Settings _source;

        /// <summary>
        /// Overall modified state
        /// </summary>
        private SettingsModifiedType _programSettingsModifiedFlags;

        /// <summary>
        /// Number of samples
        /// </summary>
        private int? _sampleCount;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="source">Flo sttings from program</param>
        public FloTote3Settings(IFloTote3Settings source)
        {
            // A null source is rejected up front because every property getter and setter
            // dereferences _source without further checks.
            if (source == null) throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.FS950.Programming.FloTote3Settings'");
            _source = source;
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // test and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler h = PropertyChanged;
            if (h != null)
            {
                PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
                h(this, e);
            }
        }

        /// <summary>
        /// No object-level error is reported; all messages come from the per-property indexer
        /// below.
        /// </summary>
        public string Error
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the flo tote3 flow settings.
        /// </summary>
        /// <value>The flo tote3 flow settings.</value>
        public FlowSettings FloTote3FlowSettings { get; set; }

        /// <summary>
        /// Gets the <see cref="System.String"/> with the specified column name.
        /// </summary>
        /// <value></value>
        public string this[string columnName]
        {
            get
            {
                string errorMessage = null;

                // Returns null when the named property is valid or has no rule here. That covers
                // Error, FloTote3FlowSettings, the modified flags, the median filter sizes and the
                // indexer's own reflected name when Validate passes it.
                switch (columnName)
                {
                        #region Sample Count

                    case "SampleCount":
                        // Valid sample counts are 1 to 5. The getter returns the cached value, so
                        // a count the source could not store (for example 300, outside a byte)
                        // still reaches this check and is flagged.
                        if (SampleCount <= 0 || SampleCount > 5)
                        {
                            errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;

                        #endregion

                        #region Site Coefficient

                    case "SiteCoefficient":
                        // Both limits are inclusive: 0.0001 and 0.1 pass, 0.00009 fails.
                        if (SiteCoefficient < 0.0001f || SiteCoefficient > 0.1f)
                        {
                            errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;

                        #endregion

                        #region LowLevelCutout

                    case "LowLevelCutout":
                        if (LowLevelCutout < 0f || LowLevelCutout > 999f)
                        {
                            errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;

                        #endregion

                        #region Bad velocity range

                    case "BadVelocityRangeMin":
                        if (BadVelocityRangeMin < -1 || BadVelocityRangeMin > 1)
                        {
                            errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
                        }

                        // This test runs after the range test and overwrites its message. When the
                        // minimum is both out of range and above the maximum, the ordering message
                        // is the one shown. For example, Min 0.5 with Max 0.2 yields the ordering
                        // message.
                        if (BadVelocityRangeMin > BadVelocityRangeMax)
                        {
                            errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_FloTote3Settings_BadVelocityRangeMin_Msg;
                        }

                        break;

                    case "BadVelocityRangeMax":
                        if (BadVelocityRangeMax < -1 || BadVelocityRangeMax > 1)
                        {
                            errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
                        }

                        // Mirrors the minimum check. A change to either bound raises notifications
                        // for both, so the binding re-queries this case even when only the minimum
                        // moved.
                        if (BadVelocityRangeMax < BadVelocityRangeMin)
                        {
                            errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_FloTote3Settings_BadVelocityRangeMax_Msg;
                        }

                        break;

                        #endregion

                        #region Substitute velocity

                    case "SubstituteVelocity":
                        if (SubstituteVelocity < 0f || SubstituteVelocity > 999f)
                        {
                            errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;

                        #endregion

                        #region LevelCalibration

                    case "LevelCalibration":
                        // Calibration may be negative, from -12 to 12, while the offset below
                        // spans 0 to 24.
                        if (LevelCalibration < -12f || LevelCalibration > 12f)
                        {
                            errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;

                        #region LevelOffset

                    case "LevelOffset":
                        if (LevelOffset < 0f || LevelOffset > 24f)
                        {
                            errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;

                        #endregion

                        #endregion

                        #region Flow Sediment

                    case "Sediment":
                        // Without flow settings the fixed 0 to 999.99 range applies; with them,
                        // the upper limit depends on the primary device type.
                        if (FloTote3FlowSettings != null)
                        {
                            if (FloTote3FlowSettings.PrimaryDeviceId == Melmedor.PrimaryDevice.PrimaryDeviceType.PipeKTable
                                || FloTote3FlowSettings.PrimaryDeviceId == Melmedor.PrimaryDevice.PrimaryDeviceType.PipeQTable
                                || FloTote3FlowSettings.PrimaryDeviceId == Melmedor.PrimaryDevice.PrimaryDeviceType.PipeUTable)
                            {
                                // For the pipe tables the limit is 75 percent of
                                // PrimaryDeviceArgumentValue1; for example, a value of 12 allows
                                // sediment from 0 up to 9.
                                if (Sediment < 0 || Sediment > 0.75 * FloTote3FlowSettings.PrimaryDeviceArgumentValue1)
                                {
                                    errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
                                }
                            }
                            else if (FloTote3FlowSettings.PrimaryDeviceId == Melmedor.PrimaryDevice.PrimaryDeviceType.OddShape)
                            {
                                // Odd shapes use 75 percent of MaxLevel instead, so a MaxLevel of
                                // 20 caps sediment at 15.
                                if (Sediment < 0 || Sediment > 0.75 * FloTote3FlowSettings.MaxLevel)
                                {
                                    errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
                                }
                            }
                            else if (FloTote3FlowSettings.PrimaryDeviceId == Melmedor.PrimaryDevice.PrimaryDeviceType.Rectangular
                                || FloTote3FlowSettings.PrimaryDeviceId == Melmedor.PrimaryDevice.PrimaryDeviceType.RectangularCipolletti
                                || FloTote3FlowSettings.PrimaryDeviceId == Melmedor.PrimaryDevice.PrimaryDeviceType.RectTrapTable
                                || FloTote3FlowSettings.PrimaryDeviceId == Melmedor.PrimaryDevice.PrimaryDeviceType.RectSuppTable
                                || FloTote3FlowSettings.PrimaryDeviceId == Melmedor.PrimaryDevice.PrimaryDeviceType.RectContraSuppTable
                                || FloTote3FlowSettings.PrimaryDeviceId == Melmedor.PrimaryDevice.PrimaryDeviceType.RectFlatVTable
                                || FloTote3FlowSettings.PrimaryDeviceId == Melmedor.PrimaryDevice.PrimaryDeviceType.RectContraction)
                            {
                                // Rectangular variants take 75 percent of
                                // PrimaryDeviceArgumentValue2, so a value of 8 gives a ceiling of
                                // 6.
                                if (Sediment < 0 || Sediment > 0.75 * FloTote3FlowSettings.PrimaryDeviceArgumentValue2)
                                {
                                    errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
                                }
                            }
                            else if (Sediment < 0 || Sediment > 999.99f)
                            {
                                // Device types not listed above fall back to the same fixed range
                                // used when no flow settings are assigned.
                                errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
                            }
                        }
                        else if (Sediment < 0 || Sediment > 999.99f)
                        {
                            errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;

                        #endregion
                }

                return errorMessage;
            }
        }

        #region Interface Members

        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <returns>True if data is valid, otherwise false.</returns>
        public bool Validate()
        {
            // Reflects over every public property, including Error and the indexer, and asks the
            // indexer for each name. The result is true only when none returns a message. Reading
            // the indexer calls the property getters, so SampleCount may be loaded from the source
            // here.
            return typeof(FloTote3Settings).GetProperties().All(p => this[p.Name] == null);
        }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        /// <returns>True if data is valid, otherwise false.</returns>
        public bool Validate(out string errorMessage)
        {
            errorMessage = string.Empty;

            // Collects one line per failing property, joined with newlines, in the order
            // reflection returns the properties. For example, invalid SampleCount and
            // SiteCoefficient produce two lines.
            foreach (var p in typeof(FloTote3Settings).GetProperties())
            {
                if (this[p.Name] != null)
                {
                    if (errorMessage == string.Empty)
                    {
                        errorMessage = p.Name + " in FloTote Settings under Sensor Tab";
                    }
                    else
                    {
                        errorMessage += "\n" + p.Name + " in FloTote Settings under Sensor Tab";
                    }
                }
            }

            // An empty message means no property failed.
            return errorMessage == string.Empty;
        }

        #endregion

        /// <summary>
        /// Gets or sets the overall program modified flags
        /// </summary>
        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get
            {
                return _programSettingsModifiedFlags;
            }
            private set
            {
                // Clearing path: when a modified bit is set and NothingModified is assigned, the
                // flags reset and listeners are told. Without this branch the test below could
                // never clear the flags, because NothingModified adds no bits.
                if ((_programSettingsModifiedFlags & (SettingsModifiedType.DestructiveModified | SettingsModifiedType.NonDestructiveModified)) != SettingsModifiedType.NothingModified
                    && value == SettingsModifiedType.NothingModified)
                {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                    return;
                }

                // Only a value carrying bits not yet held triggers an update. The setters use |=,
                // so the first change sets NonDestructiveModified and raises the event. Later
                // changes compute the same value, (flags & value) equals value, and nothing is
                // raised.
                if ((_programSettingsModifiedFlags & value) != value)
                {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                }
            }
        }

        /// <summary>
        /// Gets or sets the sample count.
        /// </summary>
        /// <value>The sample count.</value>
        public int SampleCount
        {
            get
            {
                // The source is read only once. Later reads return the cached value, even one the
                // source refused to store, until Clear resets the cache or the setter reloads it.
                if (!_sampleCount.HasValue)
                {
                    _sampleCount = _source.NumberOfSamples;
                }

                return _sampleCount.Value;
            }

            set
            {
                // The cache is refreshed from the source before comparing, so the no-change test
                // is made against the stored count rather than a pending out-of-range value.
                _sampleCount = _source.NumberOfSamples;
                if (value == _sampleCount)
                {
                    return;
                }

                _sampleCount = value;
                // Only counts that fit in a byte are written to the source. Others stay in the
                // cache alone, where the indexer reports them, and still mark the program
                // modified.
                if (_sampleCount >= byte.MinValue && _sampleCount <= byte.MaxValue)
                {
                    _source.NumberOfSamples = Convert.ToByte(_sampleCount);
                }

                // Modify program settings when value changed
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;

                OnPropertyChanged("SampleCount");
            }
        }

        /// <summary>
        /// Gets or sets the site coefficient.
        /// </summary>
        /// <value>The site coefficient.</value>
        public float SiteCoefficient
        {
            get
            {
                return _source.SiteCoefficient;
            }

            set
            {
                // Differences smaller than ProgrammingData.FloatModifiedCheck count as no change,
                // so the source is not written and the program is not marked modified. The float
                // setters below follow the same pattern.
                if (Math.Abs(_source.SiteCoefficient - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                _source.SiteCoefficient = value;

                OnPropertyChanged("SiteCoefficient");

                // Modify program settings when value changed
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Gets or sets the low level cutout.
        /// </summary>
        /// <value>The low level cutout.</value>
        public float LowLevelCutout
        {
            get
            {
                return _source.LowLevelCutout;
            }

            set
            {
                if (Math.Abs(_source.LowLevelCutout - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                _source.LowLevelCutout = value;

                OnPropertyChanged("LowLevelCutout");

                // Modify program settings when value changed
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Gets or sets the bad velocity range min.
        /// </summary>
        /// <value>The bad velocity range min.</value>
        public float BadVelocityRangeMin
        {
            get
            {
                return _source.BadVelocityMinimum;
            }

            set
            {
                if (Math.Abs(_source.BadVelocityMinimum - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                _source.BadVelocityMinimum = value;

                OnPropertyChanged("BadVelocityRangeMin");
                // Both bounds are announced because each one's validation compares it with the
                // other, so a bound view must re-evaluate the partner field too.
                OnPropertyChanged("BadVelocityRangeMax");

                // Modify program settings when value changed
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Gets or sets the bad velocity range max.
        /// </summary>
        /// <value>The bad velocity range max.</value>
        public float BadVelocityRangeMax
        {
            get
            {
                return _source.BadVelocityMaximum;
            }

            set
            {
                if (Math.Abs(_source.BadVelocityMaximum - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                _source.BadVelocityMaximum = value;

                OnPropertyChanged("BadVelocityRangeMin");
                // Same paired notification as the minimum setter, for the same reason.
                OnPropertyChanged("BadVelocityRangeMax");

                // Modify program settings when value changed
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Gets or sets the substitute velocity.
        /// </summary>
        public float SubstituteVelocity
        {
            get { return _source.SubstituteVelocity; }
            set
            {
                if (Math.Abs(_source.SubstituteVelocity - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                _source.SubstituteVelocity = value;

                OnPropertyChanged("SubstituteVelocity");

                // Modify program settings when value changed
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Gets or sets the size of the median filter velocity.
        /// </summary>
        /// <value>The size of the median filter velocity.</value>
        public Modbus.Garlavia.FS950.Enumerations.MedianFilterSizeType MedianFilterVelocitySize
        {
            get { return _source.VelocityMedianFilter; }
            set
            {
                // Enum values are compared exactly; no tolerance is involved, unlike the float
                // setters.
                if (value == _source.VelocityMedianFilter)
                {
                    return;
                }

                _source.VelocityMedianFilter = value;

                OnPropertyChanged("MedianFilterVelocitySize");

                // Modify program settings when value changed
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Gets or sets the size of the median filter level.
        /// </summary>
        /// <value>The size of the median filter level.</value>
        public Modbus.Garlavia.FS950.Enumerations.MedianFilterSizeType MedianFilterLevelSize
        {
            get { return _source.LevelMedianFilter; }
            set
            {
                if (value == _source.LevelMedianFilter)
                {
                    return;
                }

                _source.LevelMedianFilter = value;

                OnPropertyChanged("MedianFilterLevelSize");

                // Modify program settings when value changed
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Gets or sets the level calibration.
        /// </summary>
        /// <value>The level calibration.</value>
        public float LevelCalibration
        {
            get
            {
                return _source.LevelCalibration;
            }

            set
            {
                if (Math.Abs(_source.LevelCalibration - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                _source.LevelCalibration = value;

                OnPropertyChanged("LevelCalibration");

                // Modify program settings when value changed
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Gets or sets the Level offset.
        /// </summary>
        /// <value>The level offset.</value>
        public float LevelOffset
        {
            get
            {
                return _source.SensorOffset;
            }

            set
            {
                // LevelOffset is stored in the source's SensorOffset field, so the names differ
                // between this class and the source.
                if (Math.Abs(_source.SensorOffset - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                _source.SensorOffset = value;

                OnPropertyChanged("LevelOffset");

                // Modify program settings when value changed
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Gets or sets the sediment.
        /// </summary>
        /// <value>The sediment.</value>
        public float Sediment
        {
            get
            {
                // Sediment maps to the source's SedimentHeight. Its allowed range depends on
                // FloTote3FlowSettings, which this class never assigns itself.
                return _source.SedimentHeight;
            }

            set
            {
                if (Math.Abs(_source.SedimentHeight - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                _source.SedimentHeight = value;

                OnPropertyChanged("Sediment");

                // Modify program settings when value changed
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Clears the program settings modified flags.
        /// </summary>
        public void ClearProgramSettingsModifiedFlags()
        {
            // Goes through the private setter, so its clearing branch raises the change
            // notification when any modified bit was set.
            ProgramSettingsModifiedFlags = Programming.SettingsModifiedType.NothingModified;
        }

        /// <summary>
        /// Clear settings, including cached values
        /// </summary>
        public void Clear()
        {
            // Dropping the cache makes the next SampleCount read fetch the cleared source value
            // instead of the old cached count.
            _sampleCount = null;

            _source.Clear();
            // A null property name tells WPF bindings that all properties changed, so every bound
            // field re-reads and re-validates.
            OnPropertyChanged(null);
        }
    }
}
