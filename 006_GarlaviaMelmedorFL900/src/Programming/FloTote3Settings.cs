/*
 * Wraps a TFloTote3Settings object as a bindable, validating settings model. Each property reads
 * from and writes to the wrapped source, raises PropertyChanged only on a real change, and marks
 * the settings as non-destructively modified. Float setters ignore differences smaller than
 * ProgrammingData.FloatModifiedCheck, and byte setters compare exactly. The indexer range-checks
 * values by property name, and Validate runs that check over the class's public properties.
 * SampleCount alone keeps a cached copy of the source value; Clear drops that cache, clears the
 * source and then signals that every property changed.
 */
using System;
using System.ComponentModel;
using System.Linq;
using MELMEDORModbus;
using Garlavia.Melmedor.FL900.Properties;
using Garlavia.Melmedor.Infrastructure.ValidationRules;
using Modbus.Garlavia.NBL.RPTemplate;
using Resources = Garlavia.Melmedor.Infrastructure.Properties.Resources;

namespace Garlavia.Melmedor.FL900.Programming
{

    public class FloTote3Settings : INotifyPropertyChanged, IDataErrorInfo, IValidateData
    {

        /// <summary>
        /// A null source is rejected here, so every accessor below can use _source without a null
        /// check.
        /// </summary>
        public FloTote3Settings(TFloTote3Settings source)
        {
            if (source == null)
            {
                throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.NBL.RPTemplate.TFloTote3Settings'");
            }
            _source = source;
        }


        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler == null)
            {
                return;
            }

            var e = new PropertyChangedEventArgs(propertyName);
            handler(this, e);
        }

        #endregion



        #region IDataErrorInfo

        public string Error
        {
            // Always null: errors are reported only per property through the indexer, never for
            // the object as a whole.
            get { return null; }
        }

        public string this[string columnName]
        {
            get
            {
                string result = null;
                // Any name not listed here, such as MedianFilterVelocitySize or
                // ProgramSettingsModifiedFlags, falls through with a null result and so always
                // counts as valid.
                switch (columnName)
                {
                    case "SampleCount":
                        // Bounds are inclusive on both ends; for example 1 and 5 pass, while 0 and
                        // 6 give the invalid-value message.
                        if (SampleCount < 1 || SampleCount > 5)
                        {
                            result = Resources.FL900_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "SiteCoefficient":
                        if (SiteCoefficient < 0.0001f || SiteCoefficient > 0.1f)
                        {
                            result = Resources.FL900_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "LowLevelCutout":
                        if (LowLevelCutout < 0.0f || LowLevelCutout > 999.0f)
                        {
                            result = Resources.FL900_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "BadVelocityRangeMin":
                        if (BadVelocityRangeMin < -1.0f || BadVelocityRangeMin > 1.0f)
                        {
                            result = Resources.FL900_Programming_ValueInvalidMsg;
                        }

                        // This cross-check runs after the range check and overwrites its message.
                        // For example, with Min 0.5 and Max 0.2, both values are in range, yet Min
                        // reports the ordering message and Max reports its own.
                        if (BadVelocityRangeMin > BadVelocityRangeMax)
                        {
                            result = Resources.FL900_Programming_FloTote3Settings_BadVelocityRangeMin_Msg;
                        }
                        break;
                    case "BadVelocityRangeMax":
                        if (BadVelocityRangeMax < -1.0f || BadVelocityRangeMax > 1.0f)
                        {
                            result = Resources.FL900_Programming_ValueInvalidMsg;
                        }

                        if (BadVelocityRangeMax < BadVelocityRangeMin)
                        {
                            result = Resources.FL900_Programming_FloTote3Settings_BadVelocityRangeMax_Msg;
                        }
                        break;
                    case "SubstituteVelocity":
                        if (SubstituteVelocity < 0.0f || SubstituteVelocity > 999.0f)
                        {
                            result = Resources.FL900_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "LevelCalibration":
                        if (LevelCalibration < -12.0f || LevelCalibration > 12.0f)
                        {
                            result = Resources.FL900_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "LevelOffset":
                        if (LevelOffset < 0.0f || LevelOffset > 24.0f)
                        {
                            result = Resources.FL900_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "Sediment":
                        // Sediment is a float compared against an int and a double, so it is
                        // widened before comparison; the accepted range is 0 to 12 inclusive.
                        if (Sediment < 0 || Sediment > 12.0)
                        {
                            result = Resources.FL900_Programming_ValueInvalidMsg;
                        }
                        break;
                }
                return result;
            }
        }
        public bool Validate()
        {
            // Reflection visits every public property, including Error, the indexer and the flags
            // property, which all fall through to null. All stops at the first property that
            // reports an error.
            return (typeof(FloTote3Settings).GetProperties().All(p => this[p.Name] == null));
        }
        #endregion


        #region Program Settings Are Modified

        SettingsModifiedType _programSettingsModifiedFlags;
        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get
            {
                return _programSettingsModifiedFlags;
            }
            private set
            {
                // A clear request is honored only when a modified bit is set. If the flags are
                // already NothingModified, the next check sees (0 & 0) == 0 and returns without
                // raising an event.
                if (((_programSettingsModifiedFlags & (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified)) != 0)
                    && (value == SettingsModifiedType.NothingModified))
                {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                    return;
                }

                // Setters pass current | flag, so when that flag is already set, every bit of
                // value is present and nothing is assigned or raised. PropertyChanged therefore
                // fires only on the first change of each kind.
                if ((_programSettingsModifiedFlags & value) == value)
                {
                    return;
                }
                _programSettingsModifiedFlags = value;
                OnPropertyChanged("ProgramSettingsModifiedFlags");
            }
        }
        #endregion

        private readonly TFloTote3Settings _source;


        #region FloTote3Settings

        /// <summary>
        /// Null means not yet read; the getter fills it lazily from the source, and Clear resets it
        /// to null.
        /// </summary>
        private Int32? _sampleCount;
        public Int32 SampleCount
        {
            get
            {
                if (!_sampleCount.HasValue)
                {
                    _sampleCount = Convert.ToInt32(_source.SampleCount);
                }
                return _sampleCount.GetValueOrDefault();
            }
            // The cache is refreshed from the source before comparing, so the check is against the
            // source value, not a possibly stale cached one.
            set
            {
                // log current value from _source.
                _sampleCount = Convert.ToInt32(_source.SampleCount);

                // check value changed.
                if (value == _sampleCount)
                {
                    // Setting the current value leaves the flags and listeners untouched.
                    return;
                }

                // log new value
                _sampleCount = value;

                // source value is one byte (0…255)
                if (_sampleCount >= 0 && _sampleCount <= 255)
                {
                    // A value outside 0..255 stays only in the cache and the source keeps its old
                    // byte. For example, setting 300 makes the getter return 300, which the
                    // indexer then reports as invalid because it is above 5.
                    _source.SampleCount = Convert.ToByte(_sampleCount);
                }

                // program settings is modified.
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;

                // Unlike the other setters, this one updates the flags before notifying.
                OnPropertyChanged("SampleCount");
            }
        }

        public Single SiteCoefficient
        {
            get { return _source.SiteCoefficient; }

            set
            {
                // A difference below the threshold counts as no change, so it causes no write, no
                // event and no modified flag.
                if (Math.Abs(_source.SiteCoefficient - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                _source.SiteCoefficient = value;

                OnPropertyChanged("SiteCoefficient");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        #endregion FloTote3Settings



        #region Advanced Channel Settings :: Low Level Cutout

        public Single LowLevelCutout
        {
            get { return _source.LowLevelCutout; }

            set
            {
                if (Math.Abs(_source.LowLevelCutout - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                _source.LowLevelCutout = value;

                OnPropertyChanged("LowLevelCutout");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }


        #endregion


        #region Advanced Channel Settings :: Bad Velocity Range

        public Single BadVelocityRangeMin
        {
            get { return _source.BadVelocityRangeMin; }

            set
            {
                if (Math.Abs(_source.BadVelocityRangeMin - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                _source.BadVelocityRangeMin = value;

                // Both names are raised because each bound's error depends on the other bound, so
                // bound views re-query both.
                OnPropertyChanged("BadVelocityRangeMin");
                OnPropertyChanged("BadVelocityRangeMax");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public Single BadVelocityRangeMax
        {
            get { return _source.BadVelocityRangeMax; }

            set
            {
                if (Math.Abs(_source.BadVelocityRangeMax - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                _source.BadVelocityRangeMax = value;

                // Same pairing as in BadVelocityRangeMin, so the Min field's ordering error
                // updates when Max moves.
                OnPropertyChanged("BadVelocityRangeMin");
                OnPropertyChanged("BadVelocityRangeMax");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        #endregion


        #region Advanced Channel Settings :: Substitute Velocity

        public Single SubstituteVelocity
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

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }


        #endregion


        #region Advanced Channel Settings :: Number of Readings for Median Filter

        public Byte MedianFilterVelocitySize
        {
            get { return _source.MedianFilterVelocitySize; }

            set
            {
                // Byte values are compared exactly, and the indexer has no range check for this
                // property.
                if (_source.MedianFilterVelocitySize == value)
                {
                    return;
                }

                _source.MedianFilterVelocitySize = value;

                OnPropertyChanged("MedianFilterVelocitySize");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        #endregion


        #region Advanced Channel Settings :: Level

        public Byte MedianFilterLevelSize
        {
            get { return _source.MedianFilterLevelSize; }

            set
            {
                // Exact byte comparison, as for MedianFilterVelocitySize; any byte value is
                // accepted without validation.
                if (_source.MedianFilterLevelSize == value)
                {
                    return;
                }

                _source.MedianFilterLevelSize = value;

                OnPropertyChanged("MedianFilterLevelSize");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public Single LevelCalibration
        {
            get { return _source.LevelCalibration; }

            set
            {
                // Uses the same float threshold as the other Single setters; the indexer accepts
                // -12 to 12.
                if (Math.Abs(_source.LevelCalibration - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                _source.LevelCalibration = value;

                OnPropertyChanged("LevelCalibration");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public Single LevelOffset
        {
            get { return _source.LevelOffset; }

            set
            {
                // The indexer accepts values from 0 to 24; the setter itself stores any value that
                // differs by at least the threshold.
                if (Math.Abs(_source.LevelOffset - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                _source.LevelOffset = value;

                OnPropertyChanged("LevelOffset");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public Single Sediment
        {
            get { return _source.Sediment; }

            set
            {
                // The value is stored without a range check; the 0 to 12 limit is enforced only
                // when the indexer is queried.
                if (Math.Abs(_source.Sediment - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                _source.Sediment = value;

                OnPropertyChanged("Sediment");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        #endregion


        #region Methods

        /// <summary>
        /// This raises PropertyChanged only if a non-destructive or destructive bit was set; with
        /// nothing set, the call does nothing.
        /// </summary>
        public void ClearProgramSettingsModifiedFlags()
        {
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        /// <summary>
        /// Clear does not touch the modified flags; call ClearProgramSettingsModifiedFlags
        /// separately if they should be reset as well.
        /// </summary>
        public void Clear()
        {
            // clear log values
            _sampleCount = null;

            // Because the cache is already null, the next SampleCount read reloads from the
            // cleared source rather than returning the old value.
            _source.Clear();

            // A null property name in PropertyChangedEventArgs tells listeners that all properties
            // changed, so bindings refresh every value at once.
            OnPropertyChanged(null);
        }

        #endregion

    }

}
