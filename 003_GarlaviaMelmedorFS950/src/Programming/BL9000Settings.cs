using System; 
using System.ComponentModel; 
using System.Globalization; 
using System.Linq; 
using System.Text; 
using ConverterX = Garlavia.Melmedor.DataModel.Converters.DataConverter; 
using Enumeration = Modbus.Garlavia.FS950.Enumerations; 
using FS95XProgramSetting = Modbus.Garlavia.FS950.ProgramSettings;

namespace Garlavia.Melmedor.FS950.Programming
{
    using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
    using Garlavia.Melmedor.Infrastructure.ValidationRules;

    /// <summary>
    /// BL9000Settings View Model contains all the properties for the Read, Save in the View Model, from the Services Layer.
    /// </summary>
    public class BL9000Settings : INotifyPropertyChanged, IDataErrorInfo, IValidateData, IValidateDataWithErrorMessages
    {
        #region Private Variables

        /// <summary>
        /// Private variable source of the BL9000 settings.
        /// </summary>
        private readonly FS95XProgramSetting.IBl9000Settings _source;

        /// <summary>
        /// The en-US culture used to format values for modbus communication.
        /// </summary>
        private readonly IFormatProvider _enUSCultureInfo;

        /// <summary>
        /// Private variable. 
        /// </summary>
        private SettingsModifiedType _programSettingsModifiedFlags;

        /// <summary>
        /// Private variable. 
        /// </summary>
        private int? _purgeRate = 5;
        
        #endregion

        /// <summary>
        /// Constructor of the class.</summary>
        /// <param name="source"></param>
        public BL9000Settings(FS95XProgramSetting.IBl9000Settings source)
        {
            if (source == null)
            {
                // A null source is rejected at once because every property reads and writes
                // through it.
                throw new ArgumentException(
                    "source must be an instance of 'Modbus.Garlavia.FS950.Programming.pHSensorSettings'");
            }

            _source = source;
            // A fixed en-US culture keeps values formatted for modbus the same whatever the UI
            // culture is.
            _enUSCultureInfo = CultureInfo.GetCultureInfo("en-US");
        }

        #region Implementing INotifyPropertyChanged
        
        /// <summary>
        /// This event "PropertyChanged" is triggered when any property is chagned in this BL9000Settings View Model
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The method is used to notify whenever there is a change in the public property Name,
        /// by raising the PropertyChanged event and passing it a new instance of PropertyChangedEventArgs.
        ///
        /// In property setters use OnPropertyChanged("Name_of_the_property") to notify the change.
        /// 
        /// </summary>
        /// <param name="propertyName">
        /// propertyName is the name of the property that has been changed.
        /// </param> 
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the handler first means a subscriber removed on another thread cannot leave
            // a null delegate between the check and the call.
            var handler = PropertyChanged;

            if (handler == null)
            {
                return;
            }

            var e = new PropertyChangedEventArgs(propertyName);

            handler(this, e);
        }
        #endregion

        #region Implementing IDataErrorInfo

        /// <summary>
        /// It's an error message indicating what is wrong with this object. We have not used this.
        /// </summary>
        public string Error
        {
            get
            {
                // No object-level error is reported; all validation is per property through the
                // indexer.
                return null;
            }
        }

        /// <summary>
        /// Selects the unit used to convert the validation bounds in
        /// MinimumMaximumValuesForValidation.
        /// </summary>
        public Enumeration.UnitType LevelUserUnit { get; set; }

        /// <summary>
        /// Gets the error message for the property with the given name.
        /// DataAnnotationsValidationRule class uses this property for validation
        /// </summary>
        /// <param name="columnName">The name of the property whose error message to get. </param> 
        /// <returns> the error message for the property. The default is an empty string ("") </returns>
        public string this[string columnName]
        {
            get
            {
                // Null means valid; names without a case here are never reported as errors.
                string errorMessage = null;
                //Range for Sample Purge Rate parameter is 5 - 30 min. by default it is set to 5 min.
                double minimumValue=-999.99;
                double maximumValue=999.99;
                switch (columnName)
                {
                    case "PurgeRate":
                        // Accepted purge rate is 5 to 30 inclusive.
                        if (PurgeRate < 5 || PurgeRate > 30)
                        {
                            errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "Sediment":
                        if (BL9000FlowSettings != null)
                        {
                            
                            if (BL9000FlowSettings.PrimaryDeviceId == Garlavia.Melmedor.PrimaryDevice.PrimaryDeviceType.VenturiInMillimeters ||
                                BL9000FlowSettings.PrimaryDeviceId == Garlavia.Melmedor.PrimaryDevice.PrimaryDeviceType.VenturiInLiter ||
                                BL9000FlowSettings.PrimaryDeviceId == Garlavia.Melmedor.PrimaryDevice.PrimaryDeviceType.VenturiInMillimeterAndLiter)
                            {
                                // Sediment may be at most 75% of the device dimension, e.g.
                                // PrimaryDeviceArgumentValue1 = 200 allows 0 to 150.
                                if (Sediment < 0 || Sediment > (0.75*BL9000FlowSettings.PrimaryDeviceArgumentValue1))
                                {
                                    errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
                                }
                            }
                            else if (BL9000FlowSettings.PrimaryDeviceId == Garlavia.Melmedor.PrimaryDevice.PrimaryDeviceType.MFlumeFt20YTypeMm01)
                            {
                                // This flume type takes its limit from MaxLevel instead of a
                                // device argument.
                                if (Sediment < 0 || Sediment > 0.75 * BL9000FlowSettings.MaxLevel)
                                {
                                    errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
                                }
                            }
                            else if (BL9000FlowSettings.PrimaryDeviceId == Garlavia.Melmedor.PrimaryDevice.PrimaryDeviceType.MFlumeFt1BTypeMmCmStandard ||
                                     BL9000FlowSettings.PrimaryDeviceId == Garlavia.Melmedor.PrimaryDevice.PrimaryDeviceType.MFlumeFt1BTypeMmCmImproved ||
                                     BL9000FlowSettings.PrimaryDeviceId == Garlavia.Melmedor.PrimaryDevice.PrimaryDeviceType.MFlumeFt4or8BTypeMmCmStandard ||
                                     BL9000FlowSettings.PrimaryDeviceId == Garlavia.Melmedor.PrimaryDevice.PrimaryDeviceType.MFlumeFt4or8BTypeMmCmImproved ||
                                     BL9000FlowSettings.PrimaryDeviceId == Garlavia.Melmedor.PrimaryDevice.PrimaryDeviceType.MFlumeFt8TypeMmCmImproved ||
                                     BL9000FlowSettings.PrimaryDeviceId == Garlavia.Melmedor.PrimaryDevice.PrimaryDeviceType.MFlumeFt8TypeMmCmStandard ||
                                     BL9000FlowSettings.PrimaryDeviceId == Garlavia.Melmedor.PrimaryDevice.PrimaryDeviceType.HS
                               )
                            {
                                // These flumes take the 75% limit from the second device argument.
                                if (Sediment < 0 || Sediment > (0.75 * BL9000FlowSettings.PrimaryDeviceArgumentValue2))
                                {
                                    errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
                                }
                            }
                            else 
                            {
                                minimumValue = 0;
                                MinimumMaximumValuesForValidation(ref minimumValue, ref maximumValue);
                                // Any other device falls back to a fixed range of 0 to 999.99.
                                if (Sediment < 0 || Sediment > 999.99f)
                                {
                                    errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
                                }

                            }   
                        }
                        else
                        {
                            // Without flow settings, for example after Clear, the same fixed range
                            // of 0 to 999.99 applies.
                            minimumValue = 0;
                            MinimumMaximumValuesForValidation(ref minimumValue, ref maximumValue);
                            if (Sediment < 0 || Sediment > 999.99f)
                            {
                                errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
                            }
                        }
                       
                        break;
                    case "SensorOffset":
                        MinimumMaximumValuesForValidation(ref minimumValue, ref maximumValue);
                        if (SensorOffset < -999.99 || SensorOffset > 999.99f)
                            {
                                errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
                            }
                        break;
                    case "LevelAdjust":
                        MinimumMaximumValuesForValidation(ref minimumValue, ref maximumValue);
                        if (LevelAdjust < -999.99 || LevelAdjust > 999.99f)
                        {
                            errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;


                }

                return errorMessage;
            }
        }

        /// <summary>
        /// Returns true if this object has no validation errors else returns false
        /// </summary>
        /// <returns></returns>
        public Boolean Validate()
        {
            // Runs the indexer over every public property by reflection, so only the properties
            // handled in the indexer can fail, and a new validated property needs only a case
            // there.
            return typeof(BL9000Settings)
                    .GetProperties()
                    .All(p => this[p.Name] == null);
        }

        /// <summary>
        /// Returns true if this object has no validation errors else returns false. Also retreives
        /// the error message of all validation errors in this object.
        /// </summary>
        /// <returns></returns>
        public bool Validate(out string errorMessage)
        {
            // Failing property names are joined with newlines; an empty string after the loop
            // means success.
            errorMessage = string.Empty;
            var properties = typeof(BL9000Settings).GetProperties();
            foreach (var property in properties)
            {
                if (this[property.Name] != null)
                {
                    if (errorMessage == string.Empty)
                    {
                        errorMessage = property.Name + " in BL9000 Settings under Sensor Tab";
                    }
                    else
                    {
                        errorMessage = errorMessage + "\n" + property.Name + " in BL9000 Settings under Sensor Tab";
                    }
                }
            }
            // True only when no property produced an error message.
            if (errorMessage == string.Empty)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Properties
      
        #region Programming Properties

        /// <summary>
        /// Property that holds the setting modified flag information.This flag can be modified only 
        /// in this class and external classes can read its value.
        /// 
        /// Examples for private setter.
        /// http://stackoverflow.com/questions/2168359/why-private-set-not-accessible
        /// </summary>
        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get
            {
                return _programSettingsModifiedFlags;
            }

            private set
            {
                // Clearing to NothingModified only takes effect while a NonDestructiveModified or
                // DestructiveModified bit is set; if neither is set, a clear request changes
                // nothing and raises no event.
                if ((_programSettingsModifiedFlags & (SettingsModifiedType.NonDestructiveModified |
                                                      SettingsModifiedType.DestructiveModified)) !=
                    SettingsModifiedType.NothingModified &&
                    value == SettingsModifiedType.NothingModified)
                {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                    return;
                }
                // Callers pass the current flags OR'ed with a new bit, so this only stores and
                // notifies when that adds a bit not already present; a value that only drops bits
                // is ignored here.
                if ((_programSettingsModifiedFlags & value) != value)
                {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                }
            }
        }

        /// <summary>
        /// Gets and sets the LevelCalibration property.
        /// To Store Level Calibration Value from sensor.
        /// </summary>
        public float LevelCalibration
        {
            get
            {
                return _source.LevelCalibration;
            }
            set
            {
                // Differences smaller than ProgrammingData.FloatModifiedCheck count as unchanged,
                // so float noise from the view neither notifies nor marks the settings modified.
                if (Math.Abs(_source.LevelCalibration - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }
                _source.LevelCalibration = value;

                // A calibration that is still non-zero after rounding to two decimals resets
                // LevelAdjust, e.g. 0.004 formats as "0.00" and keeps it, while 0.01 zeroes it.
                if (string.Format(_enUSCultureInfo, "{0:0.00}", value) != "0.00")
                {
                    _source.LevelAdjust = 0;
                }

                OnPropertyChanged("LevelCalibration");
                // Raised every time because the step above may have changed LevelAdjust behind its
                // own setter.
                OnPropertyChanged("LevelAdjust");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Gets and sets the LevelAdjust property.
        /// Stores Level-Adjust Value From Sensor.
        /// </summary>
        public float LevelAdjust
        {
            get
            {
                return _source.LevelAdjust;
            }
            set
            {                
                if (Math.Abs(_source.LevelAdjust - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }
                _source.LevelAdjust = value;
                // LevelAdjust and SensorOffset exclude each other: a non-zero adjust zeroes the
                // offset, and both notifications go out so the view shows the reset.
                if (value != 0)
                {
                    _source.SensorOffset = 0;
                }
                OnPropertyChanged("LevelAdjust");
                OnPropertyChanged("SensorOffset");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Gets/Sets the BubblerRate
        /// </summary>
        public Modbus.Garlavia.FS950.Enumerations.BubblerRateType BubblerRate
        {
            get
            {
                return _source.BubblerRate;
            }
            set
            {
                if(_source.BubblerRate == value)
                {
                    return;
                }

                _source.BubblerRate = value;
                OnPropertyChanged("BubblerRate");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Enables / Disables Sample Purge for the BL9000 Mode.
        /// </summary>
        public bool IsPurgeEnabled
        {
            get
            {
                return _source.IsPurgeEnabled;
            }
            set
            {
                if (_source.IsPurgeEnabled == value)
                {
                    return;
                }
                   
                _source.IsPurgeEnabled = value;
                OnPropertyChanged("IsPurgeEnabled");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;   
            }
        }

        /// <summary>
        /// Sets and gets the Sample Purge Rate
        /// </summary>
        public int PurgeRate
        {
            get
            {
                // Each read refreshes the cached value from the source, so the setter compares
                // against what the source held at the last read, and the initial 5 only lasts
                // until the first read.
                _purgeRate = _source.PurgeRate;
                return (int)_purgeRate;
            }
            set
            {
                if (value!=_purgeRate)
                {
                    _purgeRate = value;
                    // The cast keeps only the low 8 bits, so 300 would be stored as 44; the
                    // validated range of 5 to 30 fits in a byte.
                    _source.PurgeRate = (byte)value;
                    OnPropertyChanged("PurgeRate");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// This property indicates the Sediment value
        /// </summary>
        public float Sediment
        {
           
            get
            {
                return _source.Sediment;
            }
            set
            {
                if (Math.Abs(_source.Sediment - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }
                _source.Sediment = value;  
                OnPropertyChanged("Sediment");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// This property indicates the Sensor Offset value
        /// </summary>
        public float SensorOffset
        {
            get
            {
                return _source.SensorOffset;
            }
            set
            {
                if (Math.Abs(_source.SensorOffset-value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }
                
                _source.SensorOffset = value;
                // Mirror of the LevelAdjust rule: a non-zero offset zeroes LevelAdjust.
                if (value != 0)
                {
                    _source.LevelAdjust = 0;
                }
                OnPropertyChanged("LevelAdjust");
                OnPropertyChanged("SensorOffset");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
             
        }
    }

        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Sets a Flag ProgramSettingsModifiedFlags to a value of SettingsModifiedType.NothingModified
        /// </summary>
        public void ClearProgramSettingsModifiedFlags()
        {
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        /// <summary>
        /// Clears the source settings, resets BL9000FlowSettings and raises a NotifyPropertyChanged for all properties.
        /// </summary>
        public void Clear()
        {
            // The source is cleared first so that the notification below reports the cleared
            // values.
            _source.Clear();
            // With no flow settings, Sediment validation uses the fixed 0 to 999.99 range.
            BL9000FlowSettings = null;
            // A null property name tells WPF bindings that every property has changed.
            OnPropertyChanged(null);
        }

        /// <summary>
        /// BL9000FlowSettings property
        /// </summary>
        public FlowSettings BL9000FlowSettings { get; set; }

        /// <summary>
        /// Converts the given bounds from Percent into the unit chosen by LevelUserUnit, matched on
        /// its short name; a unit other than ft, m, mm or cm leaves both values unchanged.
        /// </summary>
        public void MinimumMaximumValuesForValidation(ref double minValue, ref double maxValue)
        {
            var currentMeasurementUnit =
                Garlavia.Melmedor.FS950.Converters.MeasurementUnitConverter.GetUnitType(LevelUserUnit)
                                                              .GetShortName();   

            // The short names are distinct, so at most one of these conversions runs.
            if (currentMeasurementUnit == "ft")
            {
                minValue = ConverterX.Convert(minValue, DataModel.MeasurementUnitType.Percent,
                                              DataModel.MeasurementUnitType.Feet);
                maxValue = ConverterX.Convert(maxValue, DataModel.MeasurementUnitType.Percent,
                                              DataModel.MeasurementUnitType.Feet);
            }

            if (currentMeasurementUnit == "m")
            {
                minValue = ConverterX.Convert(minValue, DataModel.MeasurementUnitType.Percent,
                                              DataModel.MeasurementUnitType.Meter);
                maxValue = ConverterX.Convert(maxValue, DataModel.MeasurementUnitType.Percent,
                                              DataModel.MeasurementUnitType.Meter);
            }
            if (currentMeasurementUnit == "mm")
            {
                minValue = ConverterX.Convert(minValue, DataModel.MeasurementUnitType.Percent,
                                              DataModel.MeasurementUnitType.Millimeter);
                maxValue = ConverterX.Convert(maxValue, DataModel.MeasurementUnitType.Percent,
                                              DataModel.MeasurementUnitType.Millimeter);
            }

            if (currentMeasurementUnit == "cm")
            {
                minValue = ConverterX.Convert(minValue, DataModel.MeasurementUnitType.Percent,
                                              DataModel.MeasurementUnitType.Centimeter);
                maxValue = ConverterX.Convert(maxValue, DataModel.MeasurementUnitType.Percent,
                                              DataModel.MeasurementUnitType.Centimeter);
            }
        }

        #endregion
    }
}
