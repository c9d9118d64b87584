/*
 * Exposes a TAnchoSettings record to data binding as a set of editable, validated properties. Most
 * properties read and write the wrapped object directly. Six integer properties keep a nullable
 * cached copy, so an out-of-range entry can be held and reported without being written back. Many
 * booleans and small enumerations are packed into bits of UserOptions and OptionsFlag. Every
 * accepted change raises PropertyChanged and ORs NonDestructiveModified into
 * ProgramSettingsModifiedFlags, which ClearProgramSettingsModifiedFlags resets. The string indexer
 * returns a range error per property, and Validate runs it over every public property. Clear drops
 * the caches, clears the wrapped object and signals that all properties changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.ValidationRules;
using Modbus.Garlavia.NBL.RPTemplate;

namespace Garlavia.Melmedor.FL900.Programming
{
    /// <summary>
    /// Implements INotifyPropertyChanged and IDataErrorInfo for binding, plus IValidateData through
    /// Validate. One instance edits one TAnchoSettings object, which it keeps for its lifetime and
    /// changes in place.
    /// </summary>
    public class AV9000Settings : INotifyPropertyChanged, IDataErrorInfo, IValidateData
    {
        /// <summary>
        /// The wrapped record. Every accepted setter writes into it directly, so other holders of
        /// the same instance see a change as soon as it is made.
        /// </summary>
        private readonly TAnchoSettings _source;
        /// <summary>
        /// Format provider passed to the Convert calls that narrow incoming int and long values to
        /// the wrapped record's field types.
        /// </summary>
        private readonly IFormatProvider _enUSCultureInfo;
        /// <summary>
        /// Accumulated modification bits. They are changed only through the
        /// ProgramSettingsModifiedFlags setter, so every real change raises a notification.
        /// </summary>
        private SettingsModifiedType _programSettingsModifiedFlags;

        #region Backing fields for Boolean/ByteArrays values

        /// <summary>
        /// Cached copies of byte-sized fields. Null means not yet read: the getter loads the field
        /// from _source on first use, and Clear sets it back to null. The cache may hold a value
        /// outside byte range that was never written back.
        /// </summary>
        private int? _userOptions;
        private int? _salinity;

        #endregion

        #region Backing fields for Time/DateTime values

        /// <summary>
        /// LevelAverages caches the one-based value, that is, the stored byte plus one. RepeatCount
        /// caches the stored byte unchanged.
        /// </summary>
        private int? _levelAverages;
        private int? _repeatCount;

        #endregion

        #region Backing fields for Integer values

        /// <summary>
        /// Cached Doppler velocity limits, held as int so values outside the ushort range can be
        /// kept, shown and flagged by the indexer.
        /// </summary>
        private int? _dopplerMinVel;
        private int? _dopplerMaxVel;

        #endregion

        /// <summary>
        /// Requires a non-null source; null throws ArgumentException with a message naming the
        /// expected type. Nothing is read here, because the cached properties load lazily on first
        /// access.
        /// </summary>
        public AV9000Settings(TAnchoSettings source)
        {
            if (source == null)
            {
                throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.NBL.RPTemplate.TAnchoSettings'");
            }

            _source = source;
            // A fixed en-US provider keeps the conversions independent of the current thread
            // culture.
            _enUSCultureInfo = CultureInfo.GetCultureInfo("en-US");
        }

        #region IDataErrorInfo Interface Implementations

        /// <summary>
        /// Raised through OnPropertyChanged for each accepted change, and once with a null name
        /// from Clear.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event for the given property name.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local means a handler removed on another thread between
            // the null check and the call cannot cause a NullReferenceException.
            var handler = PropertyChanged;
            if (handler == null) return;
            var eventArgs = new PropertyChangedEventArgs(propertyName);
            handler(this, eventArgs);
        }

        /// <summary>
        /// No object-level error is reported; all validation goes through the per-property indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Returns a localized message when the named property's current value is outside its
        /// allowed range. Returns null when the value is valid or the name has no rule. Reading a
        /// cached property here may fill its cache from _source, but nothing is written to _source.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result = null;

                // Inclusive ranges checked: LowLevelCutout and SubstituteVelocity 0–999;
                // UserOptions 0–255; SiteMultiplier and LevelCalibration −12 to 12; Sediment 0–12;
                // SensorOffset 0–24; Salinity 0–40; FFT average counts 1–4096, 1024 and 256 for
                // scales 3, 4 and 5; thresholding margins and VelocityHeadroom 0–30; LevelAverages
                // 1–256; RepeatCount 1–120; DelayTime 0–60000; both Doppler limits 0–13334.
                switch (columnName)
                {
                    case "LowLevelCutout":
                        if ((LowLevelCutout < 0) || (LowLevelCutout > 999))
                        {
                            result = Resources.FL900_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "SubstituteVelocity":
                        if ((SubstituteVelocity < 0) || (SubstituteVelocity > 999))
                        {
                            result = Resources.FL900_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "UserOptions":
                        // UserOptions is checked against the full byte range, even though the bit
                        // properties further down share this byte.
                        if ((UserOptions < 0) || (UserOptions > 255))
                        {
                            result = Resources.FL900_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "SiteMultiplier":
                        if ((SiteMultiplier < -12) || (SiteMultiplier > 12))
                        {
                            result = Resources.FL900_Programming_AV9000Settings_SiteMultiplier_Error;
                        }
                        break;
                    case "Sediment":
                        if ((Sediment < 0) || (Sediment > 12))
                        {
                            result = Resources.FL900_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "SensorOffset":
                        if ((SensorOffset < 0) || (SensorOffset > 24))
                        {
                            result = Resources.FL900_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "LevelCalibration":
                        if ((LevelCalibration < -12) || (LevelCalibration > 12))
                        {
                            result = Resources.FL900_Programming_ValueInvalidMsg;
                        }
                        break;
                    // The Salinity setter writes any value from 0 to 255 to _source, so values
                    // 41–255 are stored yet still reported here.
                    case "Salinity":
                        if ((Salinity < 0) || (Salinity > 40))
                        {
                            result = Resources.FL900_Programming_AV9000Settings_Salinity_Error;
                        }
                        break;
                    case "FFTAverageCountScale3":
                        if ((FFTAverageCountScale3 < 1) || (FFTAverageCountScale3 > 4096))
                        {
                            result = Resources.FL900_Programming_AV9000Settings_FFTAverageCountScale3_Error;
                        }
                        break;
                    case "FFTAverageCountScale4":
                        if ((FFTAverageCountScale4 < 1) || (FFTAverageCountScale4 > 1024))
                        {
                            result = Resources.FL900_Programming_AV9000Settings_FFTAverageCountScale4_Error;
                        }
                        break;
                    case "FFTAverageCountScale5":
                        if ((FFTAverageCountScale5 < 1) || (FFTAverageCountScale5 > 256))
                        {
                            result = Resources.FL900_Programming_AV9000Settings_FFTAverageCountScale5_Error;
                        }
                        break;
                    case "ThresholdingMarginScale3":
                        if ((ThresholdingMarginScale3 < 0) || (ThresholdingMarginScale3 > 30))
                        {
                            result = Resources.FL900_Programming_AV9000Settings_ThresholdingMarginScale3_Error;
                        }
                        break;
                    case "ThresholdingMarginScale4":
                        if ((ThresholdingMarginScale4 < 0) || (ThresholdingMarginScale4 > 30))
                        {
                            result = Resources.FL900_Programming_AV9000Settings_ThresholdingMarginScale4_Error;
                        }
                        break;
                    case "ThresholdingMarginScale5":
                        if ((ThresholdingMarginScale5 < 0) || (ThresholdingMarginScale5 > 30))
                        {
                            result = Resources.FL900_Programming_AV9000Settings_ThresholdingMarginScale5_Error;
                        }
                        break;
                    case "VelocityHeadroom":
                        if ((VelocityHeadroom < 0) || (VelocityHeadroom > 30))
                        {
                            result = Resources.FL900_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "LevelAverages":
                        // Checked against the one-based value, so 1–256 corresponds to stored
                        // bytes 0–255.
                        if ((LevelAverages < 1) || (LevelAverages > 256))
                        {
                            result = Resources.FL900_Programming_AV9000Settings_LevelAverages_Error;
                        }
                        break;
                    case "RepeatCount":
                        if ((RepeatCount < 1) || (RepeatCount > 120))
                        {
                            result = Resources.FL900_Programming_AV9000Settings_RepeatCount_Error;
                        }
                        break;
                    case "DelayTime":
                        if ((DelayTime < 0) || (DelayTime > 60000))
                        {
                            result = Resources.FL900_Programming_AV9000Settings_DelayTime_Error;
                        }
                        break;
                    // The second check overwrites the first, so a value that is both out of range
                    // and above DopplerMaxVel gets the cross-field message. Example: min 14000
                    // with max 13000 reports the min/max message, not the range message.
                    case "DopplerMinVel":
                        if ((DopplerMinVel < 0) || (DopplerMinVel > 13334))
                        {
                            result = Resources.FL900_Programming_AV9000Settings_DopplerMinVel_Error;
                        }

                        if (DopplerMinVel > DopplerMaxVel)
                        {
                            result = Resources.FL900_Programming_AV9000Settings_DopplerMinVel_MaxVel_Error;
                        }
                        break;
                    case "DopplerMaxVel":
                        if ((DopplerMaxVel < 0) || (DopplerMaxVel > 13334))
                        {
                            result = Resources.FL900_Programming_AV9000Settings_DopplerMaxVel_Error;
                        }

                        // Mirrors the DopplerMinVel case. Both Doppler setters notify both names,
                        // so a binding re-queries this rule whenever either limit changes.
                        if (DopplerMaxVel < DopplerMinVel)
                        {
                            result = Resources.FL900_Programming_AV9000Settings_DopplerMaxVel_MinVel_Error;
                        }
                        break;
                }

                return result;
            }
        }

        #endregion

        /// <summary>
        /// Returns true only when the indexer yields null for every public property of this type,
        /// found by reflection. Properties without a rule, such as the flag bits and
        /// ProgramSettingsModifiedFlags, return null and pass. Evaluating each rule fills any
        /// cached field that is still null.
        /// </summary>
        public bool Validate()
        {
            // Iterate through all the public properties and check that each one returns null
            var properties = typeof(AV9000Settings).GetProperties();
            return properties.All(property => (this[property.Name] == null));
        }

        /// <summary>
        /// Raises its own notification only when the stored bits change. Setters elsewhere use |=,
        /// so the value arriving here is the current flags plus one added bit.
        /// </summary>
        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get
            {
                return _programSettingsModifiedFlags;
            }
            private set
            {
                #region Clear Logic
                // Handle the special case where non-destructive +/or destructive data is being cleared.
                if (((_programSettingsModifiedFlags & SettingsModifiedType.NonDestructiveModified) != 0 ||
                     (_programSettingsModifiedFlags & SettingsModifiedType.DestructiveModified) != 0) &&
                    (value == SettingsModifiedType.NothingModified))
                {
                    // Clear all flags
                    _programSettingsModifiedFlags = value;
                    // This clear branch runs only when at least one of the two modification bits
                    // is set. Clearing flags that are already empty falls through to the test
                    // below, where 0 & 0 equals 0, so nothing is notified.
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                    return;
                }
                #endregion

                // If any Bits in the incoming value are new, then set all bits that are marked in the incoming value.  
                // (do nothing if the value is the same)
                if ((_programSettingsModifiedFlags & value) != value)
                {
                    // Example: flags NothingModified and value NonDestructiveModified. 0 & value
                    // differs from value, so the value is stored and notified. A repeated |= then
                    // gives flags & value == value, and nothing fires. The assignment replaces the
                    // flags rather than ORing into them, which is why callers pass the combined
                    // value.
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                }
            }
        }

        /// <summary>
        /// Float settings pass straight through to _source without a range check; the indexer
        /// reports out-of-range values after they are stored. A new value within
        /// ProgrammingData.FloatModifiedCheck of the stored one is ignored, with no notification
        /// and no modification flag.
        /// </summary>
        public float LowLevelCutout
        {
            get { return _source.LowLevelCutout; }
            set
            {
                if (Math.Abs(_source.LowLevelCutout - value) < ProgrammingData.FloatModifiedCheck) return;

                _source.LowLevelCutout = value;
                OnPropertyChanged("LowLevelCutout");

                // Notification comes before the flag update, so a handler reacting to the property
                // change still sees the flags without NonDestructiveModified added.
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float SubstituteVelocity
        {
            get { return _source.SubstituteVelocity; }
            set
            {
                if (Math.Abs(_source.SubstituteVelocity - value) < ProgrammingData.FloatModifiedCheck) return;

                _source.SubstituteVelocity = value;
                OnPropertyChanged("SubstituteVelocity");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        #region Backing fields for Boolean/ByteArray values

        /// <summary>
        /// Byte field exposed as int through a lazy cache. The getter returns the cache, which the
        /// bit properties further down do not refresh when they rewrite _source.UserOptions. This
        /// setter and Clear are the points where the cache is reloaded.
        /// </summary>
        public int UserOptions
        {
            get
            {
                if (!_userOptions.HasValue)
                {
                    _userOptions = _source.UserOptions;
                }
                return _userOptions.GetValueOrDefault();
            }
            set
            {
                // The cache is reloaded from _source before comparing, so the comparison is
                // against the stored byte, not an earlier out-of-range entry.
                _userOptions = _source.UserOptions;

                if (value != _userOptions)
                {
                    _userOptions = value;
                    // Only 0–255 reaches _source; other values stay in the cache, where the getter
                    // returns them and the indexer flags them. Example: setting 300 caches 300 and
                    // leaves the stored byte unchanged, yet still notifies and sets the modified
                    // flag.
                    if (_userOptions >= 0 && _userOptions <= 255)
                    {
                        _source.UserOptions = Convert.ToByte(_userOptions);
                    }
                    OnPropertyChanged("UserOptions");

                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        public float SiteMultiplier
        {
            get { return _source.SiteMultiplier; }
            set
            {
                if (Math.Abs(_source.SiteMultiplier - value) < ProgrammingData.FloatModifiedCheck) return;

                _source.SiteMultiplier = value;
                OnPropertyChanged("SiteMultiplier");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float Sediment
        {
            get { return _source.Sediment; }
            set
            {
                if (Math.Abs(_source.Sediment - value) < ProgrammingData.FloatModifiedCheck) return;

                _source.Sediment = value;
                OnPropertyChanged("Sediment");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float SensorOffset
        {
            get { return _source.SensorOffset; }
            set
            {
                if (Math.Abs(_source.SensorOffset - value) < ProgrammingData.FloatModifiedCheck) return;

                _source.SensorOffset = value;
                OnPropertyChanged("SensorOffset");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float LevelCalibration
        {
            get { return _source.LevelCalibration; }
            set
            {
                if (Math.Abs(_source.LevelCalibration - value) < ProgrammingData.FloatModifiedCheck) return;

                _source.LevelCalibration = value;
                OnPropertyChanged("LevelCalibration");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Exposes the unsigned 32-bit word as long so its full range fits. Convert.ToUInt32 throws
        /// OverflowException for values below 0 or above 4294967295 before anything is stored.
        /// Writing the word changes every OptionsFlag bit property at once, but only OptionsFlag is
        /// notified.
        /// </summary>
        public long OptionsFlag
        {
            get { return (long)_source.OptionsFlag; }
            set
            {
                if ((long)_source.OptionsFlag == value)
                {
                    return;
                }

                // Cast OptionsFlag as an unsigned integer
                _source.OptionsFlag = Convert.ToUInt32(value, _enUSCultureInfo);
                OnPropertyChanged("OptionsFlag");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Uses the same cache pattern as UserOptions. ApplicationPreset also sets this property,
        /// through this setter, so the cache, notification and flag stay consistent.
        /// </summary>
        public int Salinity
        {
            get
            {
                if (!_salinity.HasValue)
                {
                    _salinity = _source.Salinity;
                }
                return _salinity.GetValueOrDefault();
            }
            set
            {
                _salinity = _source.Salinity;

                if (value != _salinity)
                {
                    _salinity = value;
                    if (_salinity >= 0 && _salinity <= 255)
                    {
                        _source.Salinity = Convert.ToByte(_salinity);
                    }
                    OnPropertyChanged("Salinity");

                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        #endregion

        #region Backing fields for Time/DateTime values

        /// <summary>
        /// Count stored as ushort. Convert.ToUInt16 runs before the equality check, so a value
        /// below 0 or above 65535 throws OverflowException and nothing changes. In-range values
        /// beyond the rule's limit, including 0, are stored and only flagged by the indexer.
        /// </summary>
        public int FFTAverageCountScale3
        {
            get { return _source.FFTAverageCountScale3; }
            set
            {
                var incomingValue = Convert.ToUInt16(value, _enUSCultureInfo);

                if (incomingValue == _source.FFTAverageCountScale3)
                {
                    return;
                }

                _source.FFTAverageCountScale3 = incomingValue;
                OnPropertyChanged("FFTAverageCountScale3");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public int FFTAverageCountScale4
        {
            get { return _source.FFTAverageCountScale4; }
            set
            {
                var incomingValue = Convert.ToUInt16(value, _enUSCultureInfo);

                if (incomingValue == _source.FFTAverageCountScale4)
                {
                    return;
                }

                _source.FFTAverageCountScale4 = incomingValue;
                OnPropertyChanged("FFTAverageCountScale4");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public int FFTAverageCountScale5
        {
            get { return _source.FFTAverageCountScale5; }
            set
            {
                var incomingValue = Convert.ToUInt16(value, _enUSCultureInfo);

                if (incomingValue == _source.FFTAverageCountScale5)
                {
                    return;
                }

                _source.FFTAverageCountScale5 = incomingValue;
                OnPropertyChanged("FFTAverageCountScale5");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float ThresholdingMarginScale3
        {
            get { return _source.ThresholdingMarginScale3; }
            set
            {
                if (Math.Abs(_source.ThresholdingMarginScale3 - value) < ProgrammingData.FloatModifiedCheck) return;

                _source.ThresholdingMarginScale3 = value;
                OnPropertyChanged("ThresholdingMarginScale3");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float ThresholdingMarginScale4
        {
            get { return _source.ThresholdingMarginScale4; }
            set
            {
                if (Math.Abs(_source.ThresholdingMarginScale4 - value) < ProgrammingData.FloatModifiedCheck) return;

                _source.ThresholdingMarginScale4 = value;
                OnPropertyChanged("ThresholdingMarginScale4");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float ThresholdingMarginScale5
        {
            get { return _source.ThresholdingMarginScale5; }
            set
            {
                if (Math.Abs(_source.ThresholdingMarginScale5 - value) < ProgrammingData.FloatModifiedCheck) return;

                _source.ThresholdingMarginScale5 = value;
                OnPropertyChanged("ThresholdingMarginScale5");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Stored as sbyte, so values outside −128 to 127 make Convert.ToSByte throw
        /// OverflowException. Negative values inside that range are stored, and the indexer reports
        /// anything outside 0–30.
        /// </summary>
        public short VelocityHeadroom
        {
            get { return _source.VelocityHeadroom; }
            set
            {
                var incomingValue = Convert.ToSByte(value, _enUSCultureInfo);

                if (incomingValue == _source.VelocityHeadroom)
                {
                    return;
                }

                _source.VelocityHeadroom = incomingValue;
                OnPropertyChanged("VelocityHeadroom");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Byte properties compare exactly and have no indexer rule, so any byte value is accepted.
        /// </summary>
        public byte MedianFilterSizeVelocity
        {
            get { return _source.MedianFilterSizeVelocity; }
            set
            {
                if (_source.MedianFilterSizeVelocity == value) return;

                _source.MedianFilterSizeVelocity = value;
                OnPropertyChanged("MedianFilterSizeVelocity");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public byte MedianFilterSizeLevel
        {
            get { return _source.MedianFilterSizeLevel; }
            set
            {
                if (_source.MedianFilterSizeLevel == value) return;

                _source.MedianFilterSizeLevel = value;
                OnPropertyChanged("MedianFilterSizeLevel");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Shown one-based: stored byte 0 reads as 1 and 255 reads as 256. The setter writes value
        /// − 1 only for 1–256. For example, 10 stores 9, while 0 or 257 stays cached and is
        /// reported by the indexer.
        /// </summary>
        public int LevelAverages
        {
            get
            {
                if (!_levelAverages.HasValue)
                {
                    _levelAverages = _source.LevelAverages + 1;
                }
                return _levelAverages.GetValueOrDefault();
            }
            set
            {
                _levelAverages = _source.LevelAverages + 1;

                if (value != _levelAverages)
                {
                    _levelAverages = value;
                    if ((_levelAverages >= 1) && (_levelAverages <= 256))
                    {
                        // The subtraction keeps 256 storable as 255, the largest byte.
                        _source.LevelAverages = Convert.ToByte(_levelAverages - 1);
                    }
                    OnPropertyChanged("LevelAverages");

                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// Any value from 0 to 255 is written to _source, while the indexer requires 1–120. Values
        /// 0 and 121–255 are therefore stored and still reported as errors.
        /// </summary>
        public int RepeatCount
        {
            get
            {
                if (!_repeatCount.HasValue)
                {
                    _repeatCount = _source.RepeatCount;
                }
                return _repeatCount.GetValueOrDefault();
            }
            set
            {
                _repeatCount = _source.RepeatCount;

                if (value != _repeatCount)
                {
                    _repeatCount = value;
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
        /// Uses the same ushort conversion as the FFT counts. Values 60001–65535 are stored but
        /// flagged; values outside 0–65535 throw OverflowException.
        /// </summary>
        public int DelayTime
        {
            get { return _source.DelayTime; }
            set
            {
                var incomingValue = Convert.ToUInt16(value, _enUSCultureInfo);

                if (incomingValue == _source.DelayTime)
                {
                    return;
                }

                _source.DelayTime = incomingValue;
                OnPropertyChanged("DelayTime");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        #endregion

        #region Backing fields for Integer values

        /// <summary>
        /// Cached so out-of-range entries can be kept for display. Only 0–65535 reaches _source as
        /// a ushort, although the indexer limits the value to 0–13334.
        /// </summary>
        public int DopplerMinVel
        {
            get
            {
                if (!_dopplerMinVel.HasValue)
                {
                    _dopplerMinVel = _source.DopplerMinVel;
                }
                return _dopplerMinVel.GetValueOrDefault();
            }
            set
            {
                _dopplerMinVel = _source.DopplerMinVel;

                if (value != _dopplerMinVel)
                {
                    _dopplerMinVel = value;
                    if (_dopplerMinVel >= 0 && _dopplerMinVel <= 65535)
                    {
                        _source.DopplerMinVel = Convert.ToUInt16(_dopplerMinVel, _enUSCultureInfo);
                    }
                    // Both names are raised so a binding re-evaluates the min/max cross-check on
                    // the other limit as well.
                    OnPropertyChanged("DopplerMinVel");
                    OnPropertyChanged("DopplerMaxVel");

                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        public int DopplerMaxVel
        {
            get
            {
                if (!_dopplerMaxVel.HasValue)
                {
                    _dopplerMaxVel = _source.DopplerMaxVel;
                }
                return _dopplerMaxVel.GetValueOrDefault();
            }
            set
            {
                _dopplerMaxVel = _source.DopplerMaxVel;

                if (value != _dopplerMaxVel)
                {
                    _dopplerMaxVel = value;
                    if (_dopplerMaxVel >= 0 && _dopplerMaxVel <= 65535)
                    {
                        _source.DopplerMaxVel = Convert.ToUInt16(_dopplerMaxVel, _enUSCultureInfo);
                    }
                    OnPropertyChanged("DopplerMinVel");
                    OnPropertyChanged("DopplerMaxVel");

                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        #endregion

        #region Display/Setting Properties

        /// <summary>
        /// Two-bit field in bits 1–2 of UserOptions.
        /// </summary>
        public byte ApplicationPreset
        {
            // Masks bits 1–2 and shifts them down, giving 0–3. Example: 0x0B & 0x06 = 0x02, and
            // 0x02 >> 1 = 1.
            get { return (byte)((_source.UserOptions & 0x06) >> 1); }
            set
            {
                // Clears bits 1–2 and ORs in the shifted value. Example: UserOptions 0x09 with
                // value 1 gives (0x09 & 0xF9) | 0x02 = 0x0B.
                var incomingValue = (byte)((_source.UserOptions & 0xF9) | (value << 1));

                // The equality check runs before the range check, so an out-of-range value throws
                // only when the composed byte differs from the stored one.
                if (_source.UserOptions == incomingValue)
                {
                    return;
                }

                // Values above 2 throw. Value 3 would still fit the two bits, but 4 or more would
                // shift into bit 3 and beyond.
                if (value > 2)
                {
                    throw new ArgumentException("AV9000 Settings - Application Preset");
                }

                _source.UserOptions = incomingValue;
                OnPropertyChanged("ApplicationPreset");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;

                // ApplicationPreset is re-read from _source, so it reflects the byte just written.
                // Presets 0 and 1 set Salinity to 2 and 32 through its setter, which raises
                // Salinity's own notification. Preset 2 leaves Salinity unchanged.
                switch (ApplicationPreset)
                {
                    case 0:
                        Salinity = 2;
                        break;
                    case 1:
                        Salinity = 32;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Boolean bits of UserOptions: bit 0 here, and bits 3–6 for the four filter flags below.
        /// Each setter sets or clears only its own bit and returns early if the byte would not
        /// change.
        /// </summary>
        public bool LowLevelCutoutEnable
        {
            get { return ((_source.UserOptions & 0x01) != 0) ? true : false; }
            set
            {
                // Example: UserOptions 0x0A with true gives (0x0A & 0xFE) | 0x01 = 0x0B. With
                // false it stays 0x0A, and the setter returns without notifying.
                var incomingValue = ((value == true) ? (byte)((_source.UserOptions & 0xFE) | 0x01)
                                                     : (byte)(_source.UserOptions & 0xFE));

                if (_source.UserOptions == incomingValue)
                {
                    return;
                }

                _source.UserOptions = incomingValue;
                OnPropertyChanged("LowLevelCutoutEnable");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool VelocityMedianFilter
        {
            get { return ((_source.UserOptions & 0x08) != 0) ? true : false; }
            set
            {
                var incomingValue = ((value == true) ? (byte)((_source.UserOptions & 0xF7) | 0x08)
                                                     : (byte)(_source.UserOptions & 0xF7));

                if (_source.UserOptions == incomingValue)
                {
                    return;
                }

                _source.UserOptions = incomingValue;
                OnPropertyChanged("VelocityMedianFilter");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool VelocityAverageFilter
        {
            get { return ((_source.UserOptions & 0x10) != 0) ? true : false; }
            set
            {
                var incomingValue = ((value == true) ? (byte)((_source.UserOptions & 0xEF) | 0x10)
                                                     : (byte)(_source.UserOptions & 0xEF));

                if (_source.UserOptions == incomingValue)
                {
                    return;
                }

                _source.UserOptions = incomingValue;
                OnPropertyChanged("VelocityAverageFilter");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool LevelMedianFilter
        {
            get { return ((_source.UserOptions & 0x20) != 0) ? true : false; }
            set
            {
                var incomingValue = ((value == true) ? (byte)((_source.UserOptions & 0xDF) | 0x20)
                                                     : (byte)(_source.UserOptions & 0xDF));

                if (_source.UserOptions == incomingValue)
                {
                    return;
                }

                _source.UserOptions = incomingValue;
                OnPropertyChanged("LevelMedianFilter");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool LevelAverageFilter
        {
            get { return ((_source.UserOptions & 0x40) != 0) ? true : false; }
            set
            {
                var incomingValue = ((value == true) ? (byte)((_source.UserOptions & 0xBF) | 0x40)
                                                     : (byte)(_source.UserOptions & 0xBF));

                if (_source.UserOptions == incomingValue)
                {
                    return;
                }

                _source.UserOptions = incomingValue;
                OnPropertyChanged("LevelAverageFilter");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// OptionsFlag layout: bits 0–7 are booleans, bits 8–9 ScaleSelect, 10–12 DiagnosticMode,
        /// 13–14 QualityParameters, 15 DisableDrive, 16–17 TargetSets, and 18–23 further booleans.
        /// Each bit setter notifies only its own name, not OptionsFlag.
        /// </summary>
        public bool VelocityCheck
        {
            get { return ((_source.OptionsFlag & 0x00000001u) != 0) ? true : false; }
            set
            {
                var incomingValue = ((value == true) ? _source.OptionsFlag | 0x00000001u
                                                     : (_source.OptionsFlag & 0xFFFFFFFEu));

                if (_source.OptionsFlag == incomingValue)
                {
                    return;
                }

                _source.OptionsFlag = incomingValue;
                OnPropertyChanged("VelocityCheck");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool IsoBinReject
        {
            get { return ((_source.OptionsFlag & 0x00000002u) != 0) ? true : false; }
            set
            {
                var incomingValue = ((value == true) ? _source.OptionsFlag | 0x00000002u
                                                     : (_source.OptionsFlag & 0xFFFFFFFDu));

                if (_source.OptionsFlag == incomingValue)
                {
                    return;
                }

                _source.OptionsFlag = incomingValue;
                OnPropertyChanged("IsoBinReject");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool AutoSmooth
        {
            get { return ((_source.OptionsFlag & 0x00000004u) != 0) ? true : false; }
            set
            {
                var incomingValue = ((value == true) ? _source.OptionsFlag | 0x00000004u
                                                     : (_source.OptionsFlag & 0xFFFFFFFBu));

                if (_source.OptionsFlag == incomingValue)
                {
                    return;
                }

                _source.OptionsFlag = incomingValue;
                OnPropertyChanged("AutoSmooth");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool WideNotch
        {
            get { return ((_source.OptionsFlag & 0x00000008u) != 0) ? true : false; }
            set
            {
                var incomingValue = ((value == true) ? _source.OptionsFlag | 0x00000008u
                                                     : (_source.OptionsFlag & 0xFFFFFFF7u));

                if (_source.OptionsFlag == incomingValue)
                {
                    return;
                }

                _source.OptionsFlag = incomingValue;
                OnPropertyChanged("WideNotch");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool LowFreqReject
        {
            get { return ((_source.OptionsFlag & 0x00000010u) != 0) ? true : false; }
            set
            {
                var incomingValue = ((value == true) ? _source.OptionsFlag | 0x00000010u
                                                     : (_source.OptionsFlag & 0xFFFFFFEFu));

                if (_source.OptionsFlag == incomingValue)
                {
                    return;
                }

                _source.OptionsFlag = incomingValue;
                OnPropertyChanged("LowFreqReject");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool HighFreqReject
        {
            get { return ((_source.OptionsFlag & 0x00000020u) != 0) ? true : false; }
            set
            {
                var incomingValue = ((value == true) ? _source.OptionsFlag | 0x00000020u
                                                     : (_source.OptionsFlag & 0xFFFFFFDFu));

                if (_source.OptionsFlag == incomingValue)
                {
                    return;
                }

                _source.OptionsFlag = incomingValue;
                OnPropertyChanged("HighFreqReject");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool AltWindow
        {
            get { return ((_source.OptionsFlag & 0x00000040u) != 0) ? true : false; }
            set
            {
                var incomingValue = ((value == true) ? _source.OptionsFlag | 0x00000040u
                                                     : (_source.OptionsFlag & 0xFFFFFFBFu));

                if (_source.OptionsFlag == incomingValue)
                {
                    return;
                }

                _source.OptionsFlag = incomingValue;
                OnPropertyChanged("AltWindow");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool SingleScale
        {
            get { return ((_source.OptionsFlag & 0x00000080u) != 0) ? true : false; }
            set
            {
                var incomingValue = ((value == true) ? _source.OptionsFlag | 0x00000080u
                                                     : (_source.OptionsFlag & 0xFFFFFF7Fu));

                if (_source.OptionsFlag == incomingValue)
                {
                    return;
                }

                _source.OptionsFlag = incomingValue;
                OnPropertyChanged("SingleScale");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Two-bit field in bits 8–9. The range check follows the equality check, so values above 3
        /// throw only when the composed word differs from the stored one.
        /// </summary>
        public byte ScaleSelect
        {
            get { return (byte)((_source.OptionsFlag & 0x00000300u) >> 8); }
            set
            {
                // Example: OptionsFlag 0x105 with value 2 gives (0x105 & 0xFFFFFCFF) | 0x200 =
                // 0x205. The getter then reads (0x205 & 0x300) >> 8 = 2.
                var incomingValue = (uint)((_source.OptionsFlag & 0xFFFFFCFF) | Convert.ToUInt32(value << 8));

                if (_source.OptionsFlag == incomingValue)
                {
                    return;
                }

                if (value > 3)
                {
                    throw new ArgumentException("AV9000 Settings - ScaleSelect");
                }

                _source.OptionsFlag = incomingValue;
                OnPropertyChanged("ScaleSelect");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Three-bit field in bits 10–12 that could hold 0–7, but the setter accepts only 0–5.
        /// </summary>
        public byte DiagnosticMode
        {
            get { return (byte)((_source.OptionsFlag & 0x00001C00u) >> 10); }
            set
            {
                // Example: value 5 shifts to 0x1400, which lies inside the cleared mask 0x1C00.
                var incomingValue = (uint)((_source.OptionsFlag & 0xFFFFE3FF) | Convert.ToUInt32(value << 10));

                if (_source.OptionsFlag == incomingValue)
                {
                    return;
                }

                if (value > 5)
                {
                    throw new ArgumentException("AV9000 Settings - DiagnosticMode");
                }

                _source.OptionsFlag = incomingValue;
                OnPropertyChanged("DiagnosticMode");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Two-bit field in bits 13–14. Value 3 fills the whole mask 0x6000.
        /// </summary>
        public byte QualityParameters
        {
            get { return (byte)((_source.OptionsFlag & 0x00006000u) >> 13); }
            set
            {
                var incomingValue = (uint)((_source.OptionsFlag & 0xFFFF9FFF) | Convert.ToUInt32(value << 13));

                if (_source.OptionsFlag == incomingValue)
                {
                    return;
                }

                if (value > 3)
                {
                    throw new ArgumentException("AV9000 Settings - QualityParameters");
                }

                _source.OptionsFlag = incomingValue;
                OnPropertyChanged("QualityParameters");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool DisableDrive
        {
            get { return ((_source.OptionsFlag & 0x00008000u) != 0) ? true : false; }
            set
            {
                var incomingValue = ((value == true) ? _source.OptionsFlag | 0x00008000u
                                                     : (_source.OptionsFlag & 0xFFFF7FFFu));

                if (_source.OptionsFlag == incomingValue)
                {
                    return;
                }

                _source.OptionsFlag = incomingValue;
                OnPropertyChanged("DisableDrive");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Two-bit field in bits 16–17. Value 1 ORs in 0x00010000 after both bits are cleared.
        /// </summary>
        public byte TargetSets
        {
            get { return (byte)((_source.OptionsFlag & 0x00030000u) >> 16); }
            set
            {
                var incomingValue = (uint)((_source.OptionsFlag & 0xFFFCFFFF) | Convert.ToUInt32(value << 16));

                if (_source.OptionsFlag == incomingValue)
                {
                    return;
                }

                if (value > 3)
                {
                    throw new ArgumentException("AV9000 Settings - TargetSets");
                }

                _source.OptionsFlag = incomingValue;
                OnPropertyChanged("TargetSets");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool RepeatAutoRange
        {
            get { return ((_source.OptionsFlag & 0x00040000u) != 0) ? true : false; }
            set
            {
                var incomingValue = ((value == true) ? _source.OptionsFlag | 0x00040000u
                                                     : (_source.OptionsFlag & 0xFFFBFFFFu));

                if (_source.OptionsFlag == incomingValue)
                {
                    return;
                }

                _source.OptionsFlag = incomingValue;
                OnPropertyChanged("RepeatAutoRange");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool ReversedSensor
        {
            get { return ((_source.OptionsFlag & 0x00080000u) != 0) ? true : false; }
            set
            {
                var incomingValue = ((value == true) ? _source.OptionsFlag | 0x00080000u
                                                     : (_source.OptionsFlag & 0xFFF7FFFFu));

                if (_source.OptionsFlag == incomingValue)
                {
                    return;
                }

                _source.OptionsFlag = incomingValue;
                OnPropertyChanged("ReversedSensor");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool NegativeVelocityToZero
        {
            get { return ((_source.OptionsFlag & 0x00100000u) != 0) ? true : false; }
            set
            {
                var incomingValue = ((value == true) ? _source.OptionsFlag | 0x00100000u
                                                     : (_source.OptionsFlag & 0xFFEFFFFFu));

                if (_source.OptionsFlag == incomingValue)
                {
                    return;
                }

                _source.OptionsFlag = incomingValue;
                OnPropertyChanged("NegativeVelocityToZero");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool ManualGain
        {
            get { return ((_source.OptionsFlag & 0x00200000u) != 0) ? true : false; }
            set
            {
                var incomingValue = ((value == true) ? _source.OptionsFlag | 0x00200000u
                                                     : (_source.OptionsFlag & 0xFFDFFFFFu));

                if (_source.OptionsFlag == incomingValue)
                {
                    return;
                }

                _source.OptionsFlag = incomingValue;
                OnPropertyChanged("ManualGain");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool DspClockOut
        {
            get { return ((_source.OptionsFlag & 0x00400000u) != 0) ? true : false; }
            set
            {
                var incomingValue = ((value == true) ? _source.OptionsFlag | 0x00400000u
                                                     : (_source.OptionsFlag & 0xFFBFFFFFu));

                if (_source.OptionsFlag == incomingValue)
                {
                    return;
                }

                _source.OptionsFlag = incomingValue;
                OnPropertyChanged("DspClockOut");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool DiffClock
        {
            get { return ((_source.OptionsFlag & 0x00800000u) != 0) ? true : false; }
            set
            {
                var incomingValue = ((value == true) ? _source.OptionsFlag | 0x00800000u
                                                     : (_source.OptionsFlag & 0xFF7FFFFFu));

                if (_source.OptionsFlag == incomingValue)
                {
                    return;
                }

                _source.OptionsFlag = incomingValue;
                OnPropertyChanged("DiffClock");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        #endregion

        /// <summary>
        /// Goes through the property setter. Its clear branch replaces the flags with
        /// NothingModified and notifies only when one of the two modification bits was set.
        /// </summary>
        public void ClearProgramSettingsModifiedFlags()
        {
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        /// <summary>
        /// Discards all six caches so the next getter reloads from _source. Then it clears the
        /// wrapped object and raises PropertyChanged with a null name so bindings refresh every
        /// property. ProgramSettingsModifiedFlags is left unchanged.
        /// </summary>
        public void Clear()
        {
            #region Backing fields for Boolean/ByteArray values

            _userOptions = null;
            _salinity = null;

            #endregion

            #region Backing fields for Time/DateTime values

            _levelAverages = null;
            _repeatCount = null;

            #endregion

            #region Backing fields for Integer values

            _dopplerMinVel = null;
            _dopplerMaxVel = null;

            #endregion

            // The caches are nulled before this call and the notification is raised after it. Any
            // handler reading a cached property therefore reloads from the already cleared source.
            _source.Clear();

            // A null property name indicates that all the properties of the object have changed.
            OnPropertyChanged(null);
        }
    }
}
