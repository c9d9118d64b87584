/*
 * Wraps an AV9000 sensor settings object behind bindable properties that a settings screen can
 * edit and validate before the values are sent over Modbus. Every property reads and writes
 * straight through to the wrapped source. Salinity, LevelAverages, RepeatCount and the two Doppler
 * velocities also keep a nullable cached copy, so an out-of-range entry can be shown and flagged
 * while the source keeps its last valid value. Each accepted change raises PropertyChanged and
 * merges NonDestructiveModified into ProgramSettingsModifiedFlags. The string indexer checks one
 * property by name, and both Validate overloads run it over every public property found by
 * reflection.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Garlavia.Melmedor.Infrastructure.ValidationRules;
using Modbus.Garlavia.FS950.ProgramSettings;
using Modbus.Garlavia.FS950.Enumerations;
using Garlavia.Melmedor.PrimaryDevice;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.FS950.Programming
{
    /// <summary>
    /// The data-binding interfaces and the two validation interfaces all rely on the same indexer,
    /// so a range change there affects both the on-screen error text and the Validate results.
    /// </summary>
    public class AV9000Settings : INotifyPropertyChanged, IDataErrorInfo,IValidateData, IValidateDataWithErrorMessages
    {
        #region Members
        /// <summary>
        /// Set once in the constructor and never replaced. Each Modbus-mapped property reads from
        /// it and writes to it, and Clear hands the reset to it, so two wrappers built over the
        /// same source would see each other's writes.
        /// </summary>
        private readonly IAv9000Settings _source;
        /// <summary>
        /// Passed as the format provider to the Convert calls in the integer setters. It is fetched
        /// once per instance rather than on each conversion.
        /// </summary>
        private readonly IFormatProvider _enUSCultureInfo;
        /// <summary>
        /// Read only by the Sediment check in the indexer to choose the upper limit. It may be left
        /// null, and then Sediment falls back to the 0 to 999.99 range.
        /// </summary>
        public FlowSettings AV9000FlowSettings { get; set; }
        /// <summary>
        /// Backing field for ProgramSettingsModifiedFlags. It is only changed through that
        /// property's private setter, so the event rules there always apply.
        /// </summary>
        private SettingsModifiedType _programSettingsModifiedFlags;
        /// <summary>
        /// This field and the four below are null until their property getter first runs. Setters
        /// overwrite them, and Clear sets them back to null so the next read reloads from the
        /// source.
        /// </summary>
        private int? _salinity;
        private int? _levelAverages;
        private int? _repeatCount;
        private int? _dopplerMinVel;
        private int? _dopplerMaxVel;
        #endregion

        #region Constructors
        /// <summary>
        /// The source is required because every property dereferences it with no null check of its
        /// own.
        /// </summary>
        public AV9000Settings(IAv9000Settings source)
        {
            if (null == source)
            {
                // A null source is rejected with ArgumentException rather than
                // ArgumentNullException, so callers catching only the null-specific type will not
                // catch this.
                throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.FS950.Programming.Av9000Settings'");
            }

            _source = source;

            // Set the format provider to 'en-US' to ensure the conversion from text to a culture-specific double is NOT a
            // problem regardless of the computer's Localization Input settings and thus
            // localization text parsing issues are avoided.
            _enUSCultureInfo = CultureInfo.GetCultureInfo("en-US");
        }
        #endregion

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The delegate is copied to a local first so an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            var handler = PropertyChanged;
            if (null == handler)
                return;

            handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region IDataErrorInfo Members
        /// <summary>
        /// No object-level error is ever reported; all validation messages come from the
        /// per-property indexer below.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// This is the actual error checking function
        /// </summary>
        /// <param name="columnName">name of the peperty to qualify</param>
        /// <returns></returns>
        public string this[string columnName]
        {
            get
            {
                // Any name not matched by a case, including properties with no range rule and the
                // indexer's own reflected name, leaves this null and so counts as valid.
                string error = null;
                switch (columnName)
                {
                    case "LowLevelCutout":
                        // The comparisons are negated as a whole, so a NaN value fails both tests
                        // and is reported as invalid rather than slipping through.
                        if (((LowLevelCutout >= 0) && (LowLevelCutout <= 999)) == false)
                        {
                            error = Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "SubstituteVelocity":
                        if (((SubstituteVelocity >= 0) && (SubstituteVelocity <= 999)) == false)
                        {
                            error = Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "SiteMultiplier":
                        // This check and LevelCalibration share the -12 to 12 bounds, but only
                        // SiteMultiplier uses its own resource message.
                        if (((SiteMultiplier >= -12) && (SiteMultiplier <= 12)) == false)
                        {
                            error = Resources.FS950_Programming_AV9000Settings_SiteMultiplier_Error;
                        }
                        break;
                    case "Sediment":
                        // The Sediment limit depends on the primary device chosen in the flow
                        // settings, so the same sediment value can be valid for one device and
                        // invalid for another.
                        if (AV9000FlowSettings != null)
                        {
                            // For these three flume types the cap is three quarters of the first
                            // device argument. For example, an argument of 10 allows 0 through
                            // 7.5, and 7.6 gets the invalid-value message.
                            if (AV9000FlowSettings.PrimaryDeviceId == PrimaryDeviceType.ISO_Flume_30_Degrees || AV9000FlowSettings.PrimaryDeviceId == PrimaryDeviceType.ISO_Flume_90_Degrees || AV9000FlowSettings.PrimaryDeviceId == PrimaryDeviceType.Trapezoidal_Flume)
                            {
                                if (((Sediment >= 0) && (Sediment <= (0.75 * AV9000FlowSettings.PrimaryDeviceArgumentValue1))) == false)
                                {
                                    error = Resources.FS950_Programming_ValueInvalidMsg;
                                }
                            }
                            else if (AV9000FlowSettings.PrimaryDeviceId == PrimaryDeviceType.Area_Velocity_Person_Unique)
                            {
                                // This device type caps sediment at three quarters of MaxLevel
                                // instead of a device argument. A MaxLevel of 4 allows up to 3.
                                if (((Sediment >= 0) && (Sediment <= (AV9000FlowSettings.MaxLevel * 0.75))) == false)
                                {
                                    error = Resources.FS950_Programming_ValueInvalidMsg;
                                }
                            }
                            else if (AV9000FlowSettings.PrimaryDeviceId == PrimaryDeviceType.H_Flume || AV9000FlowSettings.PrimaryDeviceId == PrimaryDeviceType.HS_Flume || AV9000FlowSettings.PrimaryDeviceId == PrimaryDeviceType.Palmer_Bowlus ||
                                AV9000FlowSettings.PrimaryDeviceId == PrimaryDeviceType.Standard_Palmer_Bowlus_M || AV9000FlowSettings.PrimaryDeviceId == PrimaryDeviceType.Standard_Palmer_Bowlus_NM || AV9000FlowSettings.PrimaryDeviceId == PrimaryDeviceType.Standard_Palmer_Bowlus_FPS ||
                                AV9000FlowSettings.PrimaryDeviceId == PrimaryDeviceType.Straightline_Inendible_Weir)
                            {
                                // These seven device types use the second device argument for the
                                // 75 percent cap. For example, an argument of 12 allows 0 through
                                // 9.
                                if (((Sediment >= 0) && (Sediment <= (0.75 * AV9000FlowSettings.PrimaryDeviceArgumentValue2))) == false)
                                {
                                    error = Resources.FS950_Programming_ValueInvalidMsg;
                                }
                            }
                            else if (((Sediment >= 0) && (Sediment <= 999.99)) == false)//If Primaery Device type is unknown or Manning's 
                            {
                                error = Resources.FS950_Programming_ValueInvalidMsg;
                            }
                        }
                        else if (((Sediment >= 0) && (Sediment <= 999.99)) == false)
                        {
                            error = Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "SensorOffset":
                        // The inclusive limits are 0 to 24, so a negative offset is rejected here
                        // even though the property accepts and stores it.
                        if (((SensorOffset >= 0) && (SensorOffset <= 24)) == false)
                        {
                            error = Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "LevelCalibration":
                        if (((LevelCalibration >= -12) && (LevelCalibration <= 12)) == false)
                        {
                            error = Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "Salinity":
                        // This reads the cached value, which can hold an entry the setter refused
                        // to store. For example, after entering 300 the getter still returns 300,
                        // so this check reports it.
                        if (Salinity < 0 || Salinity > 40)
                        {
                            error = Resources.FS950_Programming_AV9000Settings_Salinity_Error;
                        }
                        break;
                    case "FFTAverageCountScale3":
                        // The upper limit gets four times smaller with each higher scale: 4096,
                        // then 1024 for scale 4, then 256 for scale 5. Negative entries never
                        // reach this check because the setter's UInt16 conversion throws first.
                        if (FFTAverageCountScale3 < 1 || FFTAverageCountScale3 > 4096)
                        {
                            error = Resources.FS950_Programming_AV9000Settings_FFTAverageCountScale3_Error;
                        }
                        break;
                    case "FFTAverageCountScale4":
                        if (FFTAverageCountScale4 < 1 || FFTAverageCountScale4 > 1024)
                        {
                            error = Resources.FS950_Programming_AV9000Settings_FFTAverageCountScale4_Error;
                        }
                        break;
                    case "FFTAverageCountScale5":
                        if (FFTAverageCountScale5 < 1 || FFTAverageCountScale5 > 256)
                        {
                            error = Resources.FS950_Programming_AV9000Settings_FFTAverageCountScale5_Error;
                        }
                        break;
                    case "ThresholdingMarginScale3":
                        // All three thresholding margins share the inclusive 0 to 30 range but
                        // each has its own resource message.
                        if (((ThresholdingMarginScale3 >= 0) && (ThresholdingMarginScale3 <= 30)) == false)
                        {
                            error = Resources.FS950_Programming_AV9000Settings_ThresholdingMarginScale3_Error;
                        }
                        break;
                    case "ThresholdingMarginScale4":
                        if (((ThresholdingMarginScale4 >= 0) && (ThresholdingMarginScale4 <= 30)) == false)
                        {
                            error = Resources.FS950_Programming_AV9000Settings_ThresholdingMarginScale4_Error;
                        }
                        break;
                    case "ThresholdingMarginScale5":
                        if (((ThresholdingMarginScale5 >= 0) && (ThresholdingMarginScale5 <= 30)) == false)
                        {
                            error = Resources.FS950_Programming_AV9000Settings_ThresholdingMarginScale5_Error;
                        }
                        break;
                    case "VelocityHeadroom":
                        // The setter already throws for values outside the signed byte range, so
                        // this check is what catches the remaining values from -128 to -1 and from
                        // 31 to 127.
                        if (VelocityHeadroom < 0 || VelocityHeadroom > 30)
                        {
                            error = Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "LevelAverages":
                        // This compares the user-facing count, which is one more than the stored
                        // byte. The allowed 1 to 256 therefore covers the full stored range of 0
                        // to 255.
                        if (LevelAverages < 1 || LevelAverages > 256)
                        {
                            error = Resources.FS950_Programming_AV9000Settings_LevelAverages_Error;
                        }
                        break;
                    case "RepeatCount":
                        // This checks the cached value as entered. A value from 121 to 255 has
                        // already been written to the source by the setter, while a negative or
                        // larger value stays in the cache only.
                        if (RepeatCount < 1 || RepeatCount > 120)
                        {
                            error = Resources.FS950_Programming_AV9000Settings_RepeatCount_Error;
                        }
                        break;
                    case "DelayTime":
                        // Because the setter's UInt16 conversion throws for negatives and values
                        // over 65535, the only failures this can report in practice are values
                        // from 60001 to 65535, which the source already holds.
                        if (DelayTime < 0 || DelayTime > 60000)
                        {
                            error = Resources.FS950_Programming_AV9000Settings_DelayTime_Error;
                        }
                        break;
                    case "DopplerMinVel":
                        // The limit 13334 matches the summary's 1333.4 with the decimal point
                        // dropped, as the inline note says.
                        if (DopplerMinVel < 0 || DopplerMinVel > 13334)//without decimals
                        {
                            error = Resources.FS950_Programming_AV9000Settings_DopplerMinVel_Error;
                        }
                        // When the minimum exceeds the maximum, this overwrites any range message,
                        // so the ordering error wins. For example, min 500 and max 400 reports the
                        // min/max message.
                        if (DopplerMinVel > DopplerMaxVel)
                        {
                            error = Resources.FS950_Programming_AV9000Settings_DopplerMinVel_MaxVel_Error;
                        }
                        break;
                    case "DopplerMaxVel":
                        if (DopplerMaxVel < 0 || DopplerMaxVel > 13334)//without decimals
                        {
                            error = Resources.FS950_Programming_AV9000Settings_DopplerMaxVel_Error;
                        }
                        // This mirrors the minimum check. The setters raise change events for both
                        // names so that a binding re-reads both fields and shows or clears the
                        // paired error on each side.
                        if (DopplerMaxVel < DopplerMinVel)
                        {
                            error = Resources.FS950_Programming_AV9000Settings_DopplerMaxVel_MinVel_Error;
                        }
                        break;
                }
                return error;
            }
        }

        public bool Validate()
        {
            // GetProperties returns every public instance property, including the indexer and the
            // non-validated ones. Those fall through the switch as null, so only the named cases
            // can fail. Each lookup runs the getters, which also loads any cached value that is
            // still null.
            return typeof(AV9000Settings).GetProperties().All(p => this[p.Name] == null);
        }

        public bool Validate(out string errorMessage)
        {
            errorMessage = string.Empty;

            // This collects every failing property rather than stopping at the first one. The
            // order follows reflection, which does not guarantee declaration order.
            foreach (var property in typeof(AV9000Settings).GetProperties())
            {
                if (this[property.Name] != null)
                {
                    if (errorMessage == string.Empty)
                    {
                        // Only the property name goes into the message, not the indexer's error
                        // text. For example, two failures give "Salinity in AV9000 Settings under
                        // Sensor Tab" and then a line break and the same phrase for RepeatCount.
                        errorMessage = property.Name + " in AV9000 Settings under Sensor Tab";
                    }
                    else
                    {
                        errorMessage = errorMessage + "\n" + property.Name + " in AV9000 Settings under Sensor Tab";
                    }
                }
            }

            // The result is true only when no property added text, and the out message is then
            // empty.
            return errorMessage == string.Empty;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// A flag set that callers watch to learn whether this group has unsent edits. Edits here
        /// only ever add NonDestructiveModified, and ClearProgramSettingsModifiedFlags resets it.
        /// </summary>
        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get { return _programSettingsModifiedFlags; }
            // Private, so the flags change only through the compound assignments in the property
            // setters and through ClearProgramSettingsModifiedFlags.
            private set
            {
                // A reset to NothingModified is applied and announced whenever either modified bit
                // is currently set, so clearing after edits always raises one event.
                if (((SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified) & _programSettingsModifiedFlags) != 0 && value == SettingsModifiedType.NothingModified)
                {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                    return;
                }
                // The value replaces the stored flags only when it carries a bit not already set.
                // After a first edit sets NonDestructiveModified, a second edit merges the same
                // bit, the test is false, and no further event is raised.
                if ((_programSettingsModifiedFlags & value) != value)
                {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                }
            }
        }
        #endregion

        #region Modbus-mapped Settings
        /// <summary>
        /// UInt16:.0 [0.0]  
        /// W/R  
        /// user range: 0.0 to 999
        /// The meaning of this field depends on the primary device type setting  
        /// 0 to 999 feet/meter/inch//Device Value
        /// </summary>
        public float LowLevelCutout
        {
            get { return _source.LowLevelCutout; }
            set
            {
                // Differences smaller than ProgrammingData.FloatModifiedCheck count as no change.
                // The source then keeps its old value, and neither the change event nor the
                // modified flag is raised.
                if (Math.Abs(_source.LowLevelCutout - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    // No range check happens here. Out-of-range floats are stored in the source,
                    // and only the indexer reports them.
                    _source.LowLevelCutout = value;
                    OnPropertyChanged("LowLevelCutout");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// N.B., the default value is substituted ONLY in the case of AV VELOCITY==0.0 when LLC is calculated.
        /// UInt16 : 1 [0.0]  
        /// W/R  
        /// user range: 0.0 to 999.0  
        /// Default: 0.0 ft/sec  
        /// </summary>
        public float SubstituteVelocity
        {
            get { return _source.SubstituteVelocity; }
            set
            {
                if (Math.Abs(_source.SubstituteVelocity - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.SubstituteVelocity = value;
                    OnPropertyChanged("SubstituteVelocity");
                    // Merging through the compound assignment reads the current flags and passes
                    // the combined value to the private setter, which decides whether to raise the
                    // flags event.
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// Int16 : 2 [0.0]  
        /// W/R  
        /// user range: -12.0 to 12.0 
        /// Default: 1.0  
        /// </summary>
        public float SiteMultiplier
        {
            get { return _source.SiteMultiplier; }
            set
            {
                if (Math.Abs(_source.SiteMultiplier - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.SiteMultiplier = value;
                    OnPropertyChanged("SiteMultiplier");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        
        /// <summary>
        /// UInt16:2 [0.0]  
        /// W/R  
        /// user range: 0.0-999  
        /// Default: 0.0 inches  
        /// </summary>
        public float Sediment
        {
            // The property is named Sediment for binding and validation, but it maps to the
            // source's SedimentHeight field, so the indexer case must use the name Sediment.
            get { return _source.SedimentHeight; }
            set
            {
                if (Math.Abs(_source.SedimentHeight - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.SedimentHeight = value;
                    OnPropertyChanged("Sediment");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// Int16 : 3 [0.0]  
        /// W/R  
        /// user range: 0 to 24.0  
        /// </summary>
        public float SensorOffset
        {
            get { return _source.SensorOffset; }
            set
            {
                if (Math.Abs(_source.SensorOffset - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.SensorOffset = value;
                    OnPropertyChanged("SensorOffset");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// Int16 : 4 [0.0]  
        /// W/R  
        /// user range: -12 to 12 
        /// </summary>
        public float LevelCalibration
        {
            get { return _source.LevelCalibration; }
            set
            {
                if (Math.Abs(_source.LevelCalibration - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.LevelCalibration = value;
                    OnPropertyChanged("LevelCalibration");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// byte : 6.0  
        /// W/R  
        /// user range: 0-40  
        /// Default: 2 ppt  
        /// _salinity backing variable used to suppress unnecessary PropertyChanged events.
        /// </summary>
        public int Salinity
        {
            get
            {
                // The first read loads the cache from the source. Later reads return the cache
                // even if the source is changed elsewhere, until Clear resets it.
                if (null == _salinity)
                {
                    _salinity = _source.Salinity;
                }

                return (int)_salinity;
            }
            set
            {
                // The cache is refreshed from the source before comparing, so the change test is
                // against the stored value rather than an earlier rejected entry. Re-entering the
                // same bad value therefore raises the events again.
                _salinity = _source.Salinity;
                if (value != _salinity)
                {
                    _salinity = value;

                    // Only values that fit a byte are written. For example, 300 is kept in the
                    // cache for the indexer to report, and the source keeps its previous salinity.
                    if (_salinity >= 0 && _salinity <= 255)
                    {
                        _source.Salinity = Convert.ToByte(_salinity);
                    }

                    OnPropertyChanged("Salinity");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// int : 17  
        /// W/R  
        /// user range: 1-4096  
        /// </summary>
        public int FFTAverageCountScale3
        {
            get { return _source.FftAverageCountScale3; }
            set
            {
                // Convert.ToUInt16 throws OverflowException for negative values or values above
                // 65535, so such input never reaches the source or the validation check.
                var newValue = Convert.ToUInt16(value, _enUSCultureInfo);
                // The comparison uses the converted value, so assigning the current value again
                // raises no events.
                if (newValue != _source.FftAverageCountScale3)
                {
                    _source.FftAverageCountScale3 = newValue;

                    OnPropertyChanged("FFTAverageCountScale3");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// int : 19  
        /// W/R  
        /// user range: 1-1024  
        /// </summary>
        public int FFTAverageCountScale4
        {
            get { return _source.FftAverageCountScale4; }
            set
            {
                var newValue = Convert.ToUInt16(value, _enUSCultureInfo);
                if (newValue != _source.FftAverageCountScale4)
                {
                    _source.FftAverageCountScale4 = newValue;

                    OnPropertyChanged("FFTAverageCountScale4");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }
        
        /// <summary>
        /// int : 21  
        /// W/R  
        /// user range: 1-256  
        /// </summary>
        public int FFTAverageCountScale5
        {
            get { return _source.FftAverageCountScale5; }
            set
            {
                var newValue = Convert.ToUInt16(value, _enUSCultureInfo);
                if (newValue != _source.FftAverageCountScale5)
                {
                    _source.FftAverageCountScale5 = newValue;

                    OnPropertyChanged("FFTAverageCountScale5");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// Uint16 : 23  [0.0]  
        /// W/R  
        /// user range: 0-30%
        /// </summary>
        public float ThresholdingMarginScale3
        {
            get { return _source.ThresholdingMarginScale3; }
            set
            {
                if (Math.Abs(_source.ThresholdingMarginScale3 - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.ThresholdingMarginScale3 = value;
                    OnPropertyChanged("ThresholdingMarginScale3");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// Uint16 : 24  [0.0]  
        /// W/R  
        /// user range: 0-30% 
        /// </summary>
        public float ThresholdingMarginScale4
        {
            get { return _source.ThresholdingMarginScale4; }
            set
            {
                if (Math.Abs(_source.ThresholdingMarginScale4 - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.ThresholdingMarginScale4 = value;
                    OnPropertyChanged("ThresholdingMarginScale4");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// Uint16 : 25  [0.0]  
        /// W/R  
        /// user range: 0-30% 
        /// </summary>
        public float ThresholdingMarginScale5
        {
            get { return _source.ThresholdingMarginScale5; }
            set
            {
                if (Math.Abs(_source.ThresholdingMarginScale5 - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.ThresholdingMarginScale5 = value;
                    OnPropertyChanged("ThresholdingMarginScale5");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// Int16 : 26 [0.0]  
        /// W/R  
        /// user range: 0-30%  
        /// </summary>
        public short VelocityHeadroom
        {
            get { return _source.VelocityHeadroom; }
            set
            {
                // Convert.ToSByte throws OverflowException outside -128 to 127, so a short such as
                // 200 is rejected before any comparison or write.
                var newValue = Convert.ToSByte(value, _enUSCultureInfo);
                if (newValue != _source.VelocityHeadroom)
                {
                    _source.VelocityHeadroom = newValue;

                    OnPropertyChanged("VelocityHeadroom");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// MedianFilterSizeType
        /// W/R (0=OFF, 1=3, 2=5, 3=13)  
        /// user range: OFF, 3, 5, 13  
        /// </summary>
        public MedianFilterSizeType MedianFilterSizeVelocity
        {
            get { return _source.VelocityMedianFilter; }
            set
            {
                // There is no range check on the enum. Any value different from the current one is
                // written to the source as it is.
                if (_source.VelocityMedianFilter != value)
                {
                    _source.VelocityMedianFilter = value;

                    OnPropertyChanged("MedianFilterSizeVelocity");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// MedianFilterSizeType
        /// W/R (0=OFF, 1=3, 2=5, 3=13)  
        /// user range: OFF, 3, 5, 13  
        /// </summary>
        public MedianFilterSizeType MedianFilterSizeLevel
        {
            get { return _source.LevelMedianFilter; }
            set
            {
                if (_source.LevelMedianFilter != value)
                {
                    _source.LevelMedianFilter = value;

                    OnPropertyChanged("MedianFilterSizeLevel");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// UInt16 : 31 [0]  
        /// W/R (User range: 1-256. Stored value 0-255)  
        /// user range: 1-256
        /// Doc Range: 0 to 255 and not 0 to 256
        /// _levelAverages backing variable used to suppress unnecessary PropertyChanged events.
        /// </summary>
        public int LevelAverages
        {
            get
            {
                if (null == _levelAverages)
                {
                    // The source stores the count minus one. For example, a stored 9 is read and
                    // cached as 10.
                    _levelAverages = _source.LevelAverages + 1;      // This avoids the odd-looking code later...
                }

                return (int)_levelAverages;
            }
            set
            {
                // The refresh also applies the plus-one mapping, so a user entry of 10 against a
                // stored 9 counts as unchanged.
                _levelAverages = _source.LevelAverages + 1;          // This avoids the odd-looking code later...
                if (value != _levelAverages)
                {
                    _levelAverages = value;

                    // Entries of 0 or above 256 are cached for the indexer to report but are not
                    // written, so the source keeps its last valid byte.
                    if (_levelAverages >= 1 && _levelAverages <= 256)
                    {
                        // The minus-one mapping is applied on write: 1 is stored as 0 and 256 as
                        // 255.
                        _source.LevelAverages = Convert.ToByte(_levelAverages - 1);
                    }

                    OnPropertyChanged("LevelAverages");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// Byte : 33.1  
        /// W/R (User range: 1-120. Stored value 0-119)
        /// user range: 1-120
        /// Doc Range: 0 to 119 and not 0 to 120
        /// _repeatCount backing variable used to suppress unnecessary PropertyChanged events.
        /// </summary>
        public int RepeatCount
        {
            get
            {
                if (null == _repeatCount)
                {
                    // Unlike LevelAverages, no offset is applied. The stored byte and the
                    // displayed count are the same number.
                    _repeatCount = _source.RepeatCount;
                }

                return (int)_repeatCount;
            }
            set
            {
                _repeatCount = _source.RepeatCount;
                if (value != _repeatCount)
                {
                    _repeatCount = value;

                    // The write guard is the byte range, which is wider than the 1 to 120 user
                    // range. For example, 0 or 150 is stored in the source and then flagged by the
                    // indexer, while -1 or 300 stays in the cache only.
                    if (_repeatCount >= 0 && _repeatCount <= 255)
                    {
                        _source.RepeatCount = Convert.ToByte(_repeatCount);
                    }

                    OnPropertyChanged("RepeatCount");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// UInt16 : 33.1  
        /// W/R  
        /// user range: 0-60000  
        /// Default: 0  
        /// </summary>
        public int DelayTime
        {
            get { return _source.DelayTime; }
            set
            {
                // Values from 0 to 65535 pass the conversion and are stored, so a value such as
                // 61000 reaches the source before the indexer flags it.
                var newValue = Convert.ToUInt16(value, _enUSCultureInfo);
                if (newValue != _source.DelayTime)
                {
                    _source.DelayTime = newValue;

                    OnPropertyChanged("DelayTime");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// UInt16 : 34 [0.0]  
        /// W/R  
        /// user range: 0-1333.4  
        /// _dopplerMinVel backing variable used to suppress unnecessary PropertyChanged events.
        /// </summary>
        public int DopplerMinVel
        {
            get
            {
                if (null == _dopplerMinVel)
                {
                    _dopplerMinVel = _source.DopplerMinimumVelocity;
                }

                return (int)_dopplerMinVel;
            }
            set
            {
                // As with Salinity, the cache is refreshed from the stored minimum before
                // comparing, so the change test ignores any earlier entry that was refused.
                _dopplerMinVel = _source.DopplerMinimumVelocity;
                if (value != _dopplerMinVel)
                {
                    _dopplerMinVel = value;

                    // The guard covers the full UInt16 range rather than the 0 to 13334 user
                    // range, so values up to 65535 are stored and only then flagged by the
                    // indexer.
                    if (_dopplerMinVel >= 0 && _dopplerMinVel <= 65535)
                    {
                        _source.DopplerMinimumVelocity = Convert.ToUInt16(_dopplerMinVel, _enUSCultureInfo);
                    }

                    // Both names are raised because the indexer compares the two velocities.
                    // Changing one can create or clear an error shown on the other.
                    OnPropertyChanged("DopplerMinVel");
                    OnPropertyChanged("DopplerMaxVel");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// UInt16 : 36 [0.0]  
        /// W/R  
        /// user range: 0-1333.4  
        /// _dopplerMaxVel backing variable used to suppress unnecessary PropertyChanged events.
        /// </summary>
        public int DopplerMaxVel
        {
            get
            {
                if (null == _dopplerMaxVel)
                {
                    _dopplerMaxVel = _source.DopplerMaximumVelocity;
                }

                return (int)_dopplerMaxVel;
            }
            set
            {
                _dopplerMaxVel = _source.DopplerMaximumVelocity;
                if (value != _dopplerMaxVel)
                {
                    _dopplerMaxVel = value;

                    if (_dopplerMaxVel >= 0 && _dopplerMaxVel <= 65535)
                    {
                        _source.DopplerMaximumVelocity = Convert.ToUInt16(_dopplerMaxVel, _enUSCultureInfo);
                    }

                    // These are the same paired events as in the minimum setter, for the same
                    // cross-check.
                    OnPropertyChanged("DopplerMinVel");
                    OnPropertyChanged("DopplerMaxVel");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// UInt16 : 44 [Custom]  
        /// W/R (0=Custom / Hand Edit Values 1=Open Channel, 2=Pressurized, 3=Render 4=clean1, 5=clean2)  
        /// user range: 0-2
        /// - Not used in custom application. Stores setting value.  
        /// </summary>
        public Av9000ApplicationPresetType ApplicationPreset
        {
            get { return _source.ApplicationPreset; }
            set
            {
                if (_source.ApplicationPreset != value)
                {
                    // Numeric values above 2 throw before anything is written or announced, even
                    // though the enum may define more members.
                    if ((int)value > 2)
                    {
                        throw new ArgumentException("AV9000 Settings - Application Preset");
                    }

                    // The preset is stored and announced before the salinity default is applied,
                    // so listeners see the preset change first and then a separate Salinity
                    // change.
                    _source.ApplicationPreset = value;

                    OnPropertyChanged("ApplicationPreset");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;

                    // Assigning through the Salinity property rather than the source makes the
                    // default go through its cache, change event and modified flag. Any other
                    // accepted preset leaves salinity as it is. Choosing a preset again does
                    // nothing, because this code runs only when the value changes.
                    switch (value)
                    {
                        case Av9000ApplicationPresetType.OpenChannel:
                            // The default salinity depends on the Application Preset being selected.  
                            Salinity = 2;
                            break;
                        case Av9000ApplicationPresetType.Pressurized_180:
                            // The default salinity depends on the Application Preset being selected.  
                            Salinity = 32;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// DS1 Bit 0 : 45 0001  
        /// W/R (1=True, others=False)  
        /// </summary>
        public bool LowLevelCutoutEnable
        {
            get { return _source.IsLowLevelCutoutEnabled; }
            set
            {
                if (_source.IsLowLevelCutoutEnabled != value)
                {
                    _source.IsLowLevelCutoutEnabled = value;

                    OnPropertyChanged("LowLevelCutoutEnable");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// DS1 Bit 1 : 45 0002
        /// W/R (1=True, others=False)  
        /// </summary>
        public bool VelocityMedianFilter
        {
            get { return _source.IsVelocityMedianFilterEnabled; }
            set
            {
                if (_source.IsVelocityMedianFilterEnabled != value)
                {
                    _source.IsVelocityMedianFilterEnabled = value;

                    OnPropertyChanged("VelocityMedianFilter");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// DS1 Bit 2 : 45 0004  
        /// W/R (1=True, others=False)  
        /// </summary>
        public bool VelocityAverageFilter
        {
            get { return _source.IsVelocityAverageFilterEnabled; }
            set
            {
                if (_source.IsVelocityAverageFilterEnabled != value)
                {
                    _source.IsVelocityAverageFilterEnabled = value;

                    OnPropertyChanged("VelocityAverageFilter");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// DS1 Bit 3 : 45 0008  
        /// W/R (1=True, others=False)  
        /// </summary>
        public bool LevelMedianFilter
        {
            get { return _source.IsLevelMedianFilterEnabled; }
            set
            {
                // This setter has no equality guard, so every assignment, even of the same value,
                // writes to the source, raises the event and marks the settings modified.
                _source.IsLevelMedianFilterEnabled = value;

                OnPropertyChanged("LevelMedianFilter");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// DS1 Bit 4 : 45 0010  
        /// W/R (1=True, others=False)  
        /// </summary>
        public bool LevelAverageFilter
        {
            get { return _source.IsLevelAverageFilterEnabled; }
            set
            {
                if (_source.IsLevelAverageFilterEnabled != value)
                {
                    _source.IsLevelAverageFilterEnabled = value;

                    OnPropertyChanged("LevelAverageFilter");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// DS1 Bit 5 : 45 0020  
        /// W/R (1=True, others=False)  
        /// </summary>
        public bool VelocityCheck
        {
            get { return _source.IsVelocityCheckingEnabled; }
            set
            {
                if (_source.IsVelocityCheckingEnabled != value)
                {
                    _source.IsVelocityCheckingEnabled = value;

                    OnPropertyChanged("VelocityCheck");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// DS1 Bit 6 : 45 0040  
        /// W/R (1=True, others=False)  
        /// </summary>
        public bool IsoBinReject
        {
            get { return _source.IsIsoBinRejectEnabled; }
            set
            {
                // As with LevelMedianFilter, there is no equality guard here. The unguarded
                // setters for AutoSmooth, WideNotch, LowFreqReject, AltWindow and SingleScale
                // behave the same way.
                _source.IsIsoBinRejectEnabled = value;

                OnPropertyChanged("IsoBinReject");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// DS1 Bit 7 : 45 0080  
        /// W/R (1=True, others=False)  
        /// </summary>
        public bool AutoSmooth
        {
            get { return _source.IsAutoSmoothingEnabled; }
            set
            {
                // Assigning the current value still marks the group NonDestructiveModified,
                // because the flag merge does not depend on whether the bit changed.
                _source.IsAutoSmoothingEnabled = value;

                OnPropertyChanged("AutoSmooth");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// DS1 Bit 8 : 45 0100  
        /// W/R (1=True, others=False)  
        /// </summary>
        public bool WideNotch
        {
            get { return _source.IsWideCarrierNotchEnabled; }
            set
            {
                _source.IsWideCarrierNotchEnabled = value;

                OnPropertyChanged("WideNotch");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// DS1 Bit 9 : 45 0200  
        /// W/R (1=True, others=False)  
        /// </summary>
        public bool LowFreqReject
        {
            get { return _source.IsLowFrequencyRejectEnabled; }
            set
            {
                _source.IsLowFrequencyRejectEnabled = value;

                OnPropertyChanged("LowFreqReject");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// DS1 Bit 10 : 45 0400  
        /// W/R (1=True, others=False)  
        /// </summary>
        public bool HighFreqReject
        {
            get { return _source.IsHighFrequencyRejectEnabled; }
            set
            {
                if (_source.IsHighFrequencyRejectEnabled != value)
                {
                    _source.IsHighFrequencyRejectEnabled = value;

                    OnPropertyChanged("HighFreqReject");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// DS1 Bit 11 : 45 0800  
        /// W/R (1=True, others=False)  
        /// </summary>
        public bool AltWindow
        {
            get { return _source.IsAlternateWindowEnabled; }
            set
            {
                // This setter has no equality guard, so rebinding the same value still raises
                // AltWindow and can set the modified flag for the first time.
                _source.IsAlternateWindowEnabled = value;

                OnPropertyChanged("AltWindow");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// DS1 Bit 12 : 45 1000  
        /// W/R (1=True, others=False)  
        /// </summary>
        public bool SingleScale
        {
            get { return _source.IsSingleScaleReportingEnabled; }
            set
            {
                _source.IsSingleScaleReportingEnabled = value;

                OnPropertyChanged("SingleScale");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// UInt16 : 46 [0]  
        /// W/R (0=Auto, 1=3, 2=4, 3=5)  
        /// user range: Auto, 3, 4, 5  
        /// </summary>
        public Av9000ScaleSelectType ScaleSelect
        {
            get { return _source.ScaleSelect; }
            set
            {
                // The upper bound is checked on every assignment, before any write. With no
                // equality guard, an accepted value is always stored and announced.
                if (value > Av9000ScaleSelectType.FFT_Scale_5)
                {
                    throw new ArgumentException("AV9000 Settings - ScaleSelect");
                }

                _source.ScaleSelect = value;

                OnPropertyChanged("ScaleSelect");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// UInt16 : 47 [0]  
        /// W/R (0=Normal (disabled), 1=Timing, 2=SDI, 3=Carrier, 4=Resonance 1, 5=Resonance 2)  
        /// Diagnostic modes modes are mutually exclusive. The response to commands to turn more than one on shall be an error response.  
        /// user range: Disabled, Timing, SDI, Carrier, Resonance 1, Resonance 2  
        /// </summary>
        public Av9000DiagnosticsModeType DiagnosticMode
        {
            get { return _source.DiagnosticsMode; }
            set
            {
                if (_source.DiagnosticsMode != value)
                {
                    // Values beyond the last accepted mode throw before the write. This runs only
                    // when the value differs, so re-assigning the current mode never throws.
                    if (value > Av9000DiagnosticsModeType.LowVelocityResonance)
                    {
                        throw new ArgumentException("AV9000 Settings - DiagnosticMode");
                    }

                    _source.DiagnosticsMode = value;

                    OnPropertyChanged("DiagnosticMode");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// UInt16 : 48 [0]  
        /// W/R (0=Off, 1=Capture, 2=Low Velocity, 3=Latency)  
        /// user range: Off, Capture, Low Velocity, Latency  
        /// </summary>
        public Av9000QualityParameterType QualityParameters
        {
            get { return _source.QualityParameter; }
            set
            {
                if (_source.QualityParameter != value)
                {
                    // Same pattern as DiagnosticMode: the bound is checked only for a changed
                    // value, and a rejected value leaves the source untouched.
                    if (value > Av9000QualityParameterType.TransmitQuality)
                    {
                        throw new ArgumentException("AV9000 Settings - QualityParameters");
                    }

                    _source.QualityParameter = value;

                    OnPropertyChanged("QualityParameters");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// DS2 [0]  
        /// Bit 0: When set to 1 will disable drive. (Motor stops)  
        /// W/R  
        /// </summary>
        public bool DisableDrive
        {
            get { return _source.DisableDrive; }
            set
            {
                // If value is same as before do nothing
                if (_source.DisableDrive != value)
                {
                    _source.DisableDrive = value;

                    OnPropertyChanged("DisableDrive");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// UInt16 : 49 64-63 [0]  
        /// W/R  (0 = Hardware, 1= Software, 2 = Analog in, 3 = Golay)  
        /// user range: Hardware, Software, Analog in, Golay  
        /// </summary>
        public Av9000TargetSetsType TargetSets
        {
            get { return _source.TargetSets; }
            set
            {
                if (_source.TargetSets != value)
                {
                    // Check it is not an invalid TargetSet value
                    if (value > Av9000TargetSetsType.Golay_Code)
                    {
                        // The exception carries only the setting name. The source and the flags
                        // stay as they were, so the caller must handle it to keep the previous
                        // target set.
                        throw new ArgumentException("AV9000 Settings - TargetSets");
                    }

                    _source.TargetSets = value;

                    OnPropertyChanged("TargetSets");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// UInt16 49.6 [0]  
        /// W/R (0=disabled, 1=enabled)  
        /// user range: Disabled, Enabled  
        /// </summary>
        public bool RepeatAutoRange
        {
            get { return _source.IsRepeatAutoRangeEnabled; }
            set
            {
                // If value is same as before do nothing
                if (_source.IsRepeatAutoRangeEnabled != value)
                {
                    _source.IsRepeatAutoRangeEnabled = value;

                    OnPropertyChanged("RepeatAutoRange");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// DS4 [0.4]  
        /// Reverse Velocity Sign  
        /// W/R  
        /// Available user choices: Yes or No  
        /// </summary>
        public bool ReversedSensor
        {
            get { return _source.ReversedSensor; }
            set
            {
                if (_source.ReversedSensor != value)
                {
                    _source.ReversedSensor = value;
                    OnPropertyChanged("ReversedSensor");

                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// DS4 [0.5]  
        /// Negative Velocity to Zero  
        /// W/R  
        /// Available user choices: Yes or No  
        /// </summary>
        public bool NegativeVelocityToZero
        {
            get { return _source.SetNegativeVelocityToZero; }
            set
            {
                if (_source.SetNegativeVelocityToZero != value)
                {
                    _source.SetNegativeVelocityToZero = value;

                    OnPropertyChanged("NegativeVelocityToZero");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// DS4 [0.6]  
        /// Provides user option to disabled Closed Loop / Automatic Gain Control (AGC)  
        /// W/R  
        /// Available user choices: Yes or No  
        /// True= Manual Gain (Closed Loop OFF)  
        /// False= Auto Gain Control (Normal Mode)  
        /// </summary>
        public bool ManualGain
        {
            get { return _source.IsManualGainEnabled; }
            set
            {
                if (_source.IsManualGainEnabled != value)
                {
                    _source.IsManualGainEnabled = value;

                    OnPropertyChanged("ManualGain");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// DS4 [0.13]  
        /// Enables clock out on testpoint header. CLOCK KHZ is displayed on the Transmitter display, when value is equal to True. The Hexadecimal value for this action is 0x1000. For more information refer to the Horizon User Manual, section 3.2.8 Ultrasonic Sensor Programming.  
        /// W/R  
        /// Available user choices: Yes or No  
        /// </summary>
        public bool DspClockOut
        {
            get { return _source.IsDspClockOutEnabled; }
            set
            {
                if (_source.IsDspClockOutEnabled != value)
                {
                    _source.IsDspClockOutEnabled = value;

                    OnPropertyChanged("DspClockOut");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// DS4 [0.15]  
        /// FSDIFF=Differential clock (pins 1-2) is active, and the clock from the AV9000 DSP (CLOCK KHZ) is inactive, when value is equal to True. The Hexadecimal value for this action is 0x8000.  
        /// FSDIFF=Differential clock (pins 1-2) is inactive, and the clock from the AV9000 DSP (CLOCK KHZ) is active, when value is equal to False (Default).  
        /// W/R  
        /// Available user choices: Yes or No  
        /// </summary>
        public bool DiffClock
        {
            get { return _source.IsDifferentialClockEnabled; }
            set
            {
                if (_source.IsDifferentialClockEnabled != value)
                {
                    _source.IsDifferentialClockEnabled = value;

                    OnPropertyChanged("DiffClock");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }
        #endregion

        #region Public Methods
        public void ClearProgramSettingsModifiedFlags()
        {
            // The reset goes through the private setter, which raises the flags event only if a
            // modified bit was set or the reset value adds a bit.
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        /// <summary>
        /// Note: ResetSettings() currently (aka v1.6.0) only sets FS950 device values to DEFAULTS,
        ///       and NOT the 9000 MCA Parameters anywhere - that is done in FS900 via a different Modbus request. 
        /// </summary>
        public void Clear()
        {
            // Dropping the caches makes each cached property reload from the source on its next
            // read. Without this, the getters would keep returning the values from before the
            // reset.
            _salinity = null;

            _levelAverages = null;
            _repeatCount = null;
            _dopplerMinVel = null;
            _dopplerMaxVel = null;

            // The source is reset after the caches are dropped. The modified flags are not touched
            // here, so callers that need them reset must call ClearProgramSettingsModifiedFlags as
            // well.
            _source.Clear();

            // A null property name in PropertyChangedEventArgs tells data binding that all
            // properties changed, so every bound field re-reads and re-validates after the reset.
            OnPropertyChanged(null);
        }
        #endregion
    }
}
