/*
 * Wraps an IUs9000Settings object as a bindable settings model. Each property reads and writes
 * through to the source, raises PropertyChanged on a real change and marks the settings as
 * non-destructively modified. Integer properties keep a nullable cache, so a value too large or
 * negative for the byte-sized source field can still be shown and validated without reaching the
 * source; Clear resets those caches along with the source. The string indexer gives per-property
 * validation messages, and both Validate overloads run it over every public property by
 * reflection. Distances are stored in source units and shifted by a fixed offset when the sensor
 * is in-pipe.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.ValidationRules;
using Garlavia.Melmedor.PrimaryDevice;
using Microsoft.Practices.Prism.Commands;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.ProgramSettings;
using Garlavia.Melmedor.Infrastructure.Properties;
using Resources = Garlavia.Melmedor.Infrastructure.Properties.Resources;

namespace Garlavia.Melmedor.FS950.Programming
{
    public class US9000Settings : INotifyPropertyChanged, IDataErrorInfo, IValidateData, IValidateDataWithErrorMessages
    {
        /// <summary>
        /// Subtracted from stored distances when the sensor is in-pipe and added back on write; for
        /// example, a stored minimum of 10.25 shows as 5.00. The same 5.25 is also the lower
        /// distance limit for other sensor types.
        /// </summary>
        private const float InPipeSensorOffset = 5.25F;
        /// <summary>
        /// Backing settings that every property reads and writes; the constructor rejects null, so
        /// members never check it again.
        /// </summary>
        private readonly IUs9000Settings _source;
        private readonly IFormatProvider _enUSCultureInfo;
        /// <summary>
        /// Accumulated modification bits, changed only through the ProgramSettingsModifiedFlags
        /// setter so its notification rules always apply.
        /// </summary>
        private SettingsModifiedType _programSettingsModifiedFlags;

        /// <summary>
        /// Caches for the integer settings; null means reload from the source on the next read. A
        /// cache can hold a value outside 0..255 that the source never received, so validation sees
        /// what was typed.
        /// </summary>
        private int? _inputRejectionFilterSize;
        private int? _inputRejectionFilterUpperSize;
        private int? _inputRejectionFilterLowerSize;
        private int? _numberOfHolds;        
        private int? _sampleRate;
        private int? _transmitPower;

        public US9000Settings(IUs9000Settings source)
        {
            if (source == null) { throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.FS950.ProgramSettings.US9000Settings'"); }
            _source = source;
            _enUSCultureInfo = System.Globalization.CultureInfo.GetCultureInfo("en-US");
        }

        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the delegate to a local first, so a handler removed between the null check and
        /// the call cannot cause a null dereference.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region IDataErrorInfo Implementation

        public string Error
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Returns null when the named property passes or has no rule, and a localized message
        /// otherwise. Validate calls it for every public property name, so names with no case, such
        /// as Sensor or GainProfile, simply pass.
        /// </summary>
        public string this[string columnName]
        {
            get 
            { 
                string result = null;

                switch (columnName)
                {
                    // Sediment's upper bound depends on the primary device. It is 75% of argument
                    // 1 for the round, custom and V-notch types, 75% of MaxLevel for half-round,
                    // and 75% of argument 2 for the listed Utah, Parshall, Leopol and RBC flumes.
                    // Otherwise, or when no flow settings are attached, it is 999.99. For example,
                    // an argument 1 of 12 allows 0 to 9.
                    case "Sediment":                        

                       if(US9000FlowSettings != null)
                       {
                           if(US9000FlowSettings.PrimaryDeviceId == PrimaryDeviceType.OpenChannelFlumeRound || US9000FlowSettings.PrimaryDeviceId == PrimaryDeviceType.CustomOpenChannelFlume || US9000FlowSettings.PrimaryDeviceId == PrimaryDeviceType.OpenChannelFlumeVNotchWeir)
                           {
                            if (Sediment < 0 || Sediment > 0.75 * US9000FlowSettings.PrimaryDeviceArgumentValue1)
                            {
                                result = Resources.FS950_Programming_ValueInvalidMsg;
                                }
                           }
                           else if (US9000FlowSettings.PrimaryDeviceId == PrimaryDeviceType.FlumeHalfRound)
                           {
                               if (Sediment < 0 || Sediment > 0.75 * US9000FlowSettings.MaxLevel)
                               {
                                   result = Resources.FS950_Programming_ValueInvalidMsg;
                                   }

                           }
                           else if (US9000FlowSettings.PrimaryDeviceId == PrimaryDeviceType.FlumeUtah1 ||
                                US9000FlowSettings.PrimaryDeviceId == PrimaryDeviceType.FlumeUtah1_2 ||
                                US9000FlowSettings.PrimaryDeviceId == PrimaryDeviceType.FlumeUtah2 || 
                                US9000FlowSettings.PrimaryDeviceId == PrimaryDeviceType.FlumeParshall_Ft ||
                                US9000FlowSettings.PrimaryDeviceId == PrimaryDeviceType.FlumeParshall_In ||
                                US9000FlowSettings.PrimaryDeviceId == PrimaryDeviceType.FlumeLeopolAgg ||
                                US9000FlowSettings.PrimaryDeviceId == PrimaryDeviceType.FlumeRBC
                               )
                           {
                               if (Sediment < 0 || Sediment > 0.75 * US9000FlowSettings.PrimaryDeviceArgumentValue2)
                               {
                                   result = Resources.FS950_Programming_ValueInvalidMsg;
                                   }
                           }
                           else if (Sediment < 0 || Sediment > 99999 / 100f)
                           {
                               result = Resources.FS950_Programming_ValueInvalidMsg;
                           }
                              
                       }

                       else if (Sediment < 0 || Sediment > 99999 / 100f)
                        {
                            result = Resources.FS950_Programming_ValueInvalidMsg;
                        }

                        break;
                    case "LevelOffset":
                        if (LevelOffset < -24 || LevelOffset > 24)
                        {
                            result = Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;
                    // The size must be at least 1 and at most 50, and larger than upper plus lower
                    // combined. With upper 3 and lower 2, a size of 5 gives 5 - 5 = 0 and fails,
                    // while 6 passes.
                    case "InputRejectionFilterSize":
                        //verify input rejection size is between the upper and lower limits
                        if (InputRejectionFilterSize < 1 || InputRejectionFilterSize > 50)
                        {
                            result = Resources.FS950_Programming_US9000Settings_InputRejectionFilterSize_Msg;
                        }
                        // if size is less than the upper and lower limits, error 
                        else if ((InputRejectionFilterSize - (InputRejectionFilterUpperSize + InputRejectionFilterLowerSize)) <= 0)
                        {
                            result = Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "InputRejectionFilterUpperSize":
                        // Upper and lower trim counts may each be 0 to 50; their sum against the
                        // size is checked only under InputRejectionFilterSize.
                        if (InputRejectionFilterUpperSize < 0 || InputRejectionFilterUpperSize > 50)
                        {
                            result = Resources.FS950_Programming_US9000Settings_InputRejectionFilterUpperSize_Msg1;
                        }
                        break;
                    case "InputRejectionFilterLowerSize":
                        if (InputRejectionFilterLowerSize < 0 || InputRejectionFilterLowerSize > 50)
                        {
                            result = Resources.FS950_Programming_US9000Settings_InputRejectionFilterLowerSize_Msg1;
                        }
                        break;
                    case "NumberOfHolds":
                        // Allowed hold count is 0 to 15 inclusive.
                        if (NumberOfHolds < 0 || NumberOfHolds > 15)
                        {                            
                            result = Resources.FS950_Programming_US9000Settings_NumberofHolds_Msg;
                        }
                        break;

                    case "SampleRate":
                        // Allowed sample rate is 1 to 10 inclusive.
                        if (SampleRate < 1 || SampleRate > 10)
                        {
                            result = Resources.FS950_Programming_US9000Settings_SampleRate_Msg;
                        }
                        break;

                    // Limits are in displayed units: 5.25 to 156 normally, and 0 to 150.75 in-pipe
                    // after the offset is taken from both, matching DistanceLowerLimit and
                    // DistanceUpperLimit. The range is checked before the comparison with
                    // MaximumDistance, so a value that is both out of range and above the maximum
                    // gets the generic message.
                    case "MinimumDistance":
                            {
                                float minVal = InPipeSensorOffset;
                                float maxVal = 156;

                                if (Sensor == Us9000SensorType.InPipe)
                                {
                                    minVal -= InPipeSensorOffset;
                                    maxVal -= InPipeSensorOffset;
                                }

                                if (MinimumDistance < minVal || MinimumDistance > maxVal)
                                {
                                    result = Resources.FS950_Programming_ValueInvalidMsg;
                                }
                                else if (MinimumDistance > MaximumDistance)
                                {
                                    result = Resources.FS950_Programming_US9000Settings_MinimumDistance_Msg;
                                }
                            }
                        break;

                    // Ordering against MinimumDistance is tested before the upper limit, so a
                    // maximum that is below the minimum and also too large reports the ordering
                    // message.
                    case "MaximumDistance":
                            {
                                float maxVal = 156;

                                if (Sensor == Us9000SensorType.InPipe)
                                {
                                    maxVal -= InPipeSensorOffset;
                        }

                                if (MaximumDistance < MinimumDistance)
                                {
                                    result = Resources.FS950_Programming_US9000Settings_MaximumDistance_Msg;
                                }
                                else if (MaximumDistance > maxVal)
                                {
                                    result = Resources.FS950_Programming_ValueInvalidMsg;
                        }
                            }
                        break;

                    case "TransmitPower":
                        // Allowed transmit power is 2 to 30 inclusive.
                        if ((TransmitPower < 2 || TransmitPower > 30))
                        {
                            result = Resources.FS950_Programming_US9000Settings_TransmitPower_Msg;
                        }
                        break;
                }
                return result;
            }
        }
        #endregion

        #region .Private Methods.

        /// <summary>
        /// Reflection returns every public instance property, including the indexer as "Item" and
        /// Error, whose names have no case and so return null without running their getters. The
        /// result is true only when every rule in the indexer passes.
        /// </summary>
        public bool Validate()
        {
            return typeof(US9000Settings).GetProperties().All(p => this[p.Name] == null);
            
        }

        /// <summary>
        /// Builds a newline-separated list with one line per failing property, for example
        /// "SampleRate in US9000 Settings under Sensor Tab". It returns true and an empty message
        /// when nothing fails.
        /// </summary>
        public bool Validate(out String errorMessage)
        {
            errorMessage = string.Empty;

            foreach (var property in typeof(US9000Settings).GetProperties())
            {
                if (this[property.Name] != null)
                {
                    if(errorMessage == string.Empty)
                        errorMessage = property.Name  + " in US9000 Settings under Sensor Tab";
                    else
                        errorMessage += "\n" + property.Name + " in US9000 Settings under Sensor Tab";
                }
            }
            if (errorMessage == string.Empty)
                return true;
            return false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// A reset to NothingModified is applied and announced whenever a destructive or
        /// non-destructive bit is set. Otherwise a value whose bits are all already set is ignored.
        /// Because callers assign with |=, the value already contains the old bits, so the event
        /// fires only when a new bit is added.
        /// </summary>
        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get { return _programSettingsModifiedFlags; }
            private set
            {
                bool isModified = ((_programSettingsModifiedFlags & SettingsModifiedType.DestructiveModified) != 0 ||
                                   (_programSettingsModifiedFlags & SettingsModifiedType.NonDestructiveModified) != 0);
                if (isModified && value == SettingsModifiedType.NothingModified)
                {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                    return;
                }
                if ((_programSettingsModifiedFlags & value) == value)
                    {
                        return;
                    }
                _programSettingsModifiedFlags = value;                           
                OnPropertyChanged("ProgramSettingsModifiedFlags");
            }
        }       

        /// <summary>
        /// Changing the sensor type alters how distances are offset and limited, but the stored
        /// source distances stay as they are. Only their displayed values shift by 5.25, which is
        /// why the distance and limit properties are announced again.
        /// </summary>
        public Us9000SensorType Sensor
        {
            get { return _source.SensorType; }
            set
            {
                if (_source.SensorType == value)
                    return;

                _source.SensorType = value;
                OnPropertyChanged("Sensor");

                //change to sensor type effects different settings. Alert UI that some properties changed.
                OnPropertyChanged("ZeroLevelDistance");
                OnPropertyChanged("MinimumDistance");
                OnPropertyChanged("MaximumDistance");
                OnPropertyChanged("DistanceUpperLimit");
                OnPropertyChanged("DistanceLowerLimit");

                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float Sediment
        {
            get { return _source.SedimentHeight; }
            set
            {
                // Differences smaller than ProgrammingData.FloatModifiedCheck count as no change,
                // so no event is raised and no modified flag is set.
                if (Math.Abs(_source.SedimentHeight - value) < ProgrammingData.FloatModifiedCheck)
                    return;

                _source.SedimentHeight = value;
                OnPropertyChanged("Sediment");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float LevelOffset
        {
            get { return _source.LevelOffset; }
            set
            {
                // Same tolerance test as Sediment.
                if (Math.Abs(_source.LevelOffset - value) < ProgrammingData.FloatModifiedCheck)
                    return;
                _source.LevelOffset = value;
                OnPropertyChanged("LevelOffset");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public MedianFilterSizeType MedianFilterLevel
        {
            get { return _source.LevelMedianFilter; }
            set
            {
                // Enum values are compared exactly; an equal value raises nothing.
                if (_source.LevelMedianFilter == value)
                    return;
                _source.LevelMedianFilter = value;
                OnPropertyChanged("MedianFilterLevel");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// The first read copies the source byte into the cache; later reads return the cache,
        /// which may hold a value the source rejected.
        /// </summary>
        public int InputRejectionFilterSize
        {
            get
            {
                if (!_inputRejectionFilterSize.HasValue)
                {
                    _inputRejectionFilterSize = _source.InputRejectionFilterSize;
                }
                return _inputRejectionFilterSize.Value;
            }
            set
            {
                // Need to read the current source value to check for change AND prevent saving invalid values.
                _inputRejectionFilterSize = _source.InputRejectionFilterSize;
                // The comparison is against the source value just reloaded into the cache, not the
                // old cache. For example, with source 10 and a typed 300 held in the cache, typing
                // 10 again resets the cache to 10 and returns with no event.
                if (value == _inputRejectionFilterSize)
                    return;
                _inputRejectionFilterSize = value;
                // Only 0..255 fits the byte field. A value such as 300 or -1 stays in the cache
                // and fails validation while the source keeps its old value; the flag and event
                // are raised either way.
                if (_inputRejectionFilterSize >= 0 && _inputRejectionFilterSize <= Byte.MaxValue)
                {
                    _source.InputRejectionFilterSize = Convert.ToByte(_inputRejectionFilterSize);
                }
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                OnPropertyChanged("InputRejectionFilterSize");
            }
        }

        /// <summary>
        /// Same reload, compare and byte-guard pattern as InputRejectionFilterSize, against the
        /// source's upper trim field.
        /// </summary>
        public int InputRejectionFilterUpperSize
        {
            get
            {
                if (!_inputRejectionFilterUpperSize.HasValue)
                {
                    _inputRejectionFilterUpperSize = _source.InputRejectionFilterUpper;
                }
                return _inputRejectionFilterUpperSize.Value;
            }
            set
            {
                // Need to read the current source value to check for change AND prevent saving invalid values.
                _inputRejectionFilterUpperSize = _source.InputRejectionFilterUpper;
                if (value == _inputRejectionFilterUpperSize)
                    return;
                _inputRejectionFilterUpperSize = value;
                if (_inputRejectionFilterUpperSize >= 0 && _inputRejectionFilterUpperSize <= Byte.MaxValue)
                {
                    _source.InputRejectionFilterUpper = Convert.ToByte(_inputRejectionFilterUpperSize);
                }
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                OnPropertyChanged("InputRejectionFilterUpperSize");
            }
        }
        /// <summary>
        /// Same pattern as InputRejectionFilterSize, against the source's lower trim field.
        /// </summary>
        public int InputRejectionFilterLowerSize
        {
            get
            {
                if (!_inputRejectionFilterLowerSize.HasValue)
                {
                    _inputRejectionFilterLowerSize = _source.InputRejectionFilterLower;
                }
                return _inputRejectionFilterLowerSize.Value;
            }
            set
            {
                // Need to read the current source value to check for change AND prevent saving invalid values.
                _inputRejectionFilterLowerSize = _source.InputRejectionFilterLower;
                if (value == _inputRejectionFilterLowerSize)
                    return;
                _inputRejectionFilterLowerSize = value;
                if (_inputRejectionFilterLowerSize >= 0 && _inputRejectionFilterLowerSize <= Byte.MaxValue)
                {
                    _source.InputRejectionFilterLower = Convert.ToByte(_inputRejectionFilterLowerSize);
                }
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                OnPropertyChanged("InputRejectionFilterLowerSize");
            }
        }

        /// <summary>
        /// Same cache and byte-guard pattern; only values 0..255 reach the source.
        /// </summary>
        public int NumberOfHolds
        {
            get
            {
                if (!_numberOfHolds.HasValue)
                {
                    _numberOfHolds = _source.NumberOfHolds;
                }
                return _numberOfHolds.Value;
            }
            set
            {
                // Need to read the current source value to check for change AND prevent saving invalid values.
                _numberOfHolds = _source.NumberOfHolds;
                if (value == _numberOfHolds)
                    return;
                _numberOfHolds = value;
                if (_numberOfHolds >= 0 && _numberOfHolds <= Byte.MaxValue)
                {
                    _source.NumberOfHolds = Convert.ToByte(_numberOfHolds);
                }
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                OnPropertyChanged("NumberOfHolds");
            }
        }

        /// <summary>
        /// In-pipe, a stored 20.25 reads as 15.00, and writing 15 stores 20.25. The change test
        /// compares stored values, so rounding in the offset cannot cause a false change.
        /// </summary>
        public float ZeroLevelDistance
        {
            get
            {
                if (Sensor == Us9000SensorType.InPipe)
                {
                    return (_source.ZeroLevelDistance - InPipeSensorOffset);
                }

                return _source.ZeroLevelDistance;
            }
            set
            {
                float offsetValue;

                if (Sensor == Us9000SensorType.InPipe)
                {
                    offsetValue = value + InPipeSensorOffset;
                }
                else
                {
                    offsetValue = value;
                }

                if (Math.Abs(_source.ZeroLevelDistance - offsetValue) < ProgrammingData.FloatModifiedCheck)
                    return;

                _source.ZeroLevelDistance = offsetValue;
                OnPropertyChanged("ZeroLevelDistance");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Same cache pattern as the other integer settings; a rate outside 0..255 is kept only in
        /// the cache.
        /// </summary>
        public int SampleRate
        {
            get
            {
                if (!_sampleRate.HasValue)
                {
                    _sampleRate = _source.SampleRate;
                }
                return _sampleRate.Value;
            }
            set
            {
                // Need to read the current source value to check for change AND prevent saving invalid values.
                _sampleRate = _source.SampleRate;
                if (value == _sampleRate)
                    return;
                _sampleRate = value;
                if (_sampleRate >= 0 && _sampleRate <= Byte.MaxValue)
                {
                    _source.SampleRate = Convert.ToByte(_sampleRate);
                }
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                OnPropertyChanged("SampleRate");
            }
        }

        /// <summary>
        /// Uses the same in-pipe offset as ZeroLevelDistance, so the displayed limits of 0 to
        /// 150.75 map to stored values of 5.25 to 156.
        /// </summary>
        public float MinimumDistance
        {
            get
            {
                if (Sensor == Us9000SensorType.InPipe)
                {
                    return (_source.MinimumDistance - InPipeSensorOffset);
                }

                return _source.MinimumDistance;
            }
            set
            {
                float offsetValue;
                if (Sensor == Us9000SensorType.InPipe)
                {
                    offsetValue = value + InPipeSensorOffset;
                }
                else
                {
                    offsetValue = value;
                }

                if (Math.Abs(_source.MinimumDistance - offsetValue) < ProgrammingData.FloatModifiedCheck)
                    return;

                _source.MinimumDistance = offsetValue;
                OnPropertyChanged("MinimumDistance");
                OnPropertyChanged("MaximumDistance"); //the setter for the maximum distance validates the minimum distance. Raise this event to alert UI that the Maximum Distance is valid again.
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Offset handling mirrors MinimumDistance; writes also announce MinimumDistance so both
        /// ordering messages are re-evaluated.
        /// </summary>
        public float MaximumDistance
        {
            get
            {
                if (Sensor == Us9000SensorType.InPipe)
                {
                    return (_source.MaximumDistance - InPipeSensorOffset);
                }

                return _source.MaximumDistance;
            }
            set
            {
                float offsetValue;

                if (Sensor == Us9000SensorType.InPipe)
                {
                    offsetValue = value + InPipeSensorOffset;
                }
                else
                {
                    offsetValue = value;
                }

                if (Math.Abs(_source.MaximumDistance - offsetValue) < ProgrammingData.FloatModifiedCheck)
                    return;

                _source.MaximumDistance = offsetValue;
                OnPropertyChanged("MaximumDistance");
                OnPropertyChanged("MinimumDistance"); //the setter for the minimum distance validates the maximum distance. Raise this event to alert UI that the Minimum Distance is valid again.
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public Us9000GainProfileType GainProfile
        {
            get { return _source.GainProfile; }
            set
            {
                if (_source.GainProfile == value)
                    return;
                _source.GainProfile = value;
                OnPropertyChanged("GainProfile");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Same cache and byte-guard pattern; validation separately restricts the value to 2..30.
        /// </summary>
        public int TransmitPower
        {
            get
            {
                if (!_transmitPower.HasValue)
                {
                    _transmitPower = _source.TransmitPower;
                }
                return _transmitPower.Value;
            }
            set
            {
                // Need to read the current source value to check for change AND prevent saving invalid values.
                _transmitPower = _source.TransmitPower;
                if (value == _transmitPower)
                    return;
                _transmitPower = value;
                if (_transmitPower >= 0 && _transmitPower <= Byte.MaxValue)
                {
                    _source.TransmitPower = Convert.ToByte(_transmitPower);
                }
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                OnPropertyChanged("TransmitPower");
            }
        }

        /// <summary>
        /// 150.75 is 156 - 5.25, the same in-pipe maximum the indexer uses; the value is announced
        /// again whenever Sensor changes.
        /// </summary>
        public double DistanceUpperLimit
        {
            get
            {
                return Sensor == Us9000SensorType.InPipe ? 150.75 : 156;
            }

        }

        /// <summary>
        /// 0 is the 5.25 base minus the in-pipe offset, matching the indexer's MinimumDistance
        /// bound.
        /// </summary>
        public double DistanceLowerLimit
        {
            get
            {
                return Sensor == Us9000SensorType.InPipe ? 0 : 5.25;
            }
        }

        #endregion

        /// <summary>
        /// Goes through the setter, so PropertyChanged fires only if a modified bit was set.
        /// </summary>
        public void ClearProgramSettingsModifiedFlags()
        {
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }
                      

       /// <summary>
       /// Drops the integer caches so the next reads reload from the cleared source; the
       /// modification flags are left as they are. A null property name tells listeners that every
       /// property may have changed.
       /// </summary>
       public  void Clear()
       {
           _inputRejectionFilterSize = null;
           _inputRejectionFilterUpperSize = null;
           _inputRejectionFilterLowerSize = null;
           _numberOfHolds = null;
           _sampleRate = null;
           _transmitPower = null;

           _source.Clear();
           OnPropertyChanged(null);
       }

       /// <summary>
       /// Optional; while null, the Sediment rule uses the fixed 999.99 bound instead of
       /// device-based limits.
       /// </summary>
       public FlowSettings US9000FlowSettings { get; set; }
    }
}
