/*
 * Wraps a Modbus-layer program settings object to expose its totalizer settings and to check the
 * mechanical totalizer configuration. Validate() stops at the first out-of-range value, while
 * Validate(out string) runs every check and joins one resource message per failure. Both apply the
 * same ranges, and only when the mechanical totalizer is enabled. Seven enable flags for the flow
 * ports, the internal analog input and two digital I/O entries are kept only in this class, never
 * written to the source, and announced under short names such as Flow1. IDataErrorInfo reports no
 * errors, and the modified flags change here only through ClearProgramSettingsModifiedFlags.
 */
using System;
using System.ComponentModel;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.ProgramSettings;
using MSettings = Modbus.Garlavia.FS950.ProgramSettings;
using Garlavia.Melmedor.Infrastructure.ValidationRules;
using Resources=Garlavia.Melmedor.Infrastructure.Properties.Resources;

namespace Garlavia.Melmedor.FS950.Programming
{
    public class TotalizerSettings : INotifyPropertyChanged, IDataErrorInfo, IValidateData, IValidateDataWithErrorMessages
    {
        #region Private Fields

        /// <summary>
        /// Not readonly, but assigned only in the constructor.
        /// </summary>
        private MSettings.ProgramSettings _source;
        private SettingsModifiedType _programSettingsModifiedFlags;
        private bool _isPort1Enabled;
        private bool _isPort2Enabled;
        private bool _isPort3Enabled;
        private bool _isPort4Enabled;
        private bool _isAnalogInternalEnabled;
        private bool _isIO90001Enabled;
        private bool _isIO90002Enabled;

        #endregion

        #region Constructor

        public TotalizerSettings(MSettings.ProgramSettings source)
        {
            if (source == null)
            {
                // A null source fails here with ArgumentException instead of on first use.
                throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.FS950.ProgramSettings.TotalizerSettings'");
            }

            _source = source;
            _source.OnDataChanged += SourceDataChangedHandler;
        }

        #endregion

        #region Methods

        private void SourceDataChangedHandler(object sender, Modbus.Garlavia.FS950.DataChangedEventArgs dataChangedEventArgs)
        {
        }

        #endregion

        #region Events

        // INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        // Virtual function to avoid direct, explicit calls to the event!
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// A null Error, like the null returned by the indexer below, reports no error for the
        /// object or any property.
        /// </summary>
        public string Error
        {
            get
            {
                return null;
            }
        }

        public string this[string columnName]
        {
           get
           {
              return null;
           }
        }

        public bool Validate()
        {            
            // With the mechanical totalizer disabled every other value is ignored and the result
            // is true.
            if (_source.TotalizerSettings.IsMechanicalTotalizerEnable)
            {
                if (_source.TotalizerSettings.MechanicalTotalizerFlowSource == MechanicalTotalizerFlowSourceType.NotApplicable)
                {
                    return false;
                }                                
                // All ranges are inclusive: volume per pulse 1 to 99999, pulse width 100 to 1000,
                // delay between pulses 100 to 500. A pulse width of 1000 passes and 1001 fails; a
                // delay of 600 fails even though 600 would be a valid pulse width.
                if (_source.TotalizerSettings.MechanicalTotalizerVolumePerPulse < 1 || _source.TotalizerSettings.MechanicalTotalizerVolumePerPulse > 99999)
                {
                    return false;
                }                                
                if (_source.TotalizerSettings.MechanicalTotalizerPulseWidth < 100 || _source.TotalizerSettings.MechanicalTotalizerPulseWidth > 1000)
                {
                    return false;
                }                                
                if (_source.TotalizerSettings.MechanicalTotalizerDelayBetweenPulses < 100|| _source.TotalizerSettings.MechanicalTotalizerDelayBetweenPulses > 500)
                {
                    return false;
                }
            }

            return true;
        }

        public bool Validate(out string errorMessage)
        {
            errorMessage = string.Empty;

            // Unlike Validate(), no check returns early, so every failing condition adds its
            // message; these ranges must match those in Validate() or the two overloads will
            // disagree.
            if (_source.TotalizerSettings.IsMechanicalTotalizerEnable)
            {
                if (_source.TotalizerSettings.MechanicalTotalizerFlowSource == MechanicalTotalizerFlowSourceType.NotApplicable)
                {
                    // Each message starts with a line break, so even an empty resource string
                    // leaves errorMessage non-empty and the result false.
                    errorMessage = "\n" + Resources.FS950_Programming_TotalizerSettings_MechanicalTotalizerFlowSourceErrorMessage;
                }
                if (_source.TotalizerSettings.MechanicalTotalizerVolumePerPulse < 1 || _source.TotalizerSettings.MechanicalTotalizerVolumePerPulse > 99999)
                {
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        // This message is joined with a line break followed by a space, unlike the
                        // others.
                        errorMessage = errorMessage + "\n " + Resources.FS950_Programming_TotalizerSettings_MechanicalTotalizerVolumePerPulseErrorMessage;
                    }
                    else
                    {
                        errorMessage = "\n " + Resources.FS950_Programming_TotalizerSettings_MechanicalTotalizerVolumePerPulseErrorMessage;
                    }
                }
                if (_source.TotalizerSettings.MechanicalTotalizerPulseWidth < 100 || _source.TotalizerSettings.MechanicalTotalizerPulseWidth > 1000)
                {
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessage = errorMessage + "\n" + Resources.FS950_Programming_TotalizerSettings_MechanicalTotalizerPulseWidthErrorMessage;
                    }
                    else
                    {
                        errorMessage = "\n" + Resources.FS950_Programming_TotalizerSettings_MechanicalTotalizerPulseWidthErrorMessage;
                    }
                }
                if (_source.TotalizerSettings.MechanicalTotalizerDelayBetweenPulses < 100 || _source.TotalizerSettings.MechanicalTotalizerDelayBetweenPulses > 500)
                {
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessage = errorMessage + "\n" + Resources.FS950_Programming_TotalizerSettings_MechanicalTotalizerDelayBtwPulsesErrorMessage;
                    }
                    else
                    {
                        errorMessage = "\n" + Resources.FS950_Programming_TotalizerSettings_MechanicalTotalizerDelayBtwPulsesErrorMessage;
                    }                    
                }
            }

            // Success means no check appended anything. Example: a flow source of NotApplicable
            // and a delay of 50 give a line break, the flow source message, a line break and the
            // delay message, and the method returns false.
            if (errorMessage == string.Empty)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        #endregion

        #region Public Properties

        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get
            {
                // The getter reads the field through GetProgramSettingsModifiedFlags, while the
                // setter below writes it directly.
                return GetProgramSettingsModifiedFlags();
            }

            // Clearing to NothingModified raises a notification when a modified bit is set;
            // otherwise a value is stored only if it has bits the current flags lack.
            private set
            {
                // If we have some flags and the new value is 0, we are always allowed to clear the flags 
                if ((_programSettingsModifiedFlags & (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified)) != 0 &&
                    value == SettingsModifiedType.NothingModified)
                {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                }
                else if ((_programSettingsModifiedFlags & value) != value)
                {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                }
            }
        }

        public ITotalizerSettings TotalizerSettingsInfo
        {
            get
            {
                // Returns whatever the source's TotalizerSettings gives; both Validate overloads
                // read the same property.
                return _source.TotalizerSettings;
            }
        }

        #region Flow Port 1 Properties

        public bool IsPort1Enabled
        {
            get
            {
                return _isPort1Enabled;
            }

            // Stored only in this class and never passed to the source. Every assignment raises a
            // notification, even for an unchanged value, under the name Flow1 rather than
            // IsPort1Enabled, and the modified flags are not touched.
            set
            {
                _isPort1Enabled = value;
                OnPropertyChanged("Flow1");
            }
        }

        #endregion

        #region Flow Port 2 Properties

        public bool IsPort2Enabled
        {
            get
            {
                return _isPort2Enabled;
            }

            set
            {
                _isPort2Enabled = value;
                OnPropertyChanged("Flow2");
            }
        }

        #endregion

        #region Flow Port 3 Properties

        public bool IsPort3Enabled
        {
            get
            {
                return _isPort3Enabled;
            }

            set
            {
                _isPort3Enabled = value;
                OnPropertyChanged("Flow3");
            }
        }

        #endregion

        #region Flow Port 4 Properties

        public bool IsPort4Enabled
        {
            get
            {
                return _isPort4Enabled;
            }

            set
            {
                _isPort4Enabled = value;
                OnPropertyChanged("Flow4");
            }
        }

        #endregion

        #region Analog Properties      

        public bool IsAnalogInternalEnabled
        {
            get
            {
                return _isAnalogInternalEnabled;
            }

            // Announced as AnalogAI; like the port flags it is kept only here.
            set
            {
                _isAnalogInternalEnabled = value;
                OnPropertyChanged("AnalogAI");
            }
        }

        #endregion

        #region Digital I/O #1 Properties
       
        public bool IsIO90001Enabled
        {
            get
            {
                return _isIO90001Enabled;
            }

            set
            {
                _isIO90001Enabled = value;
                OnPropertyChanged("IO90001");
            }
        }

        #endregion

        #region Digital I/O #2 Properties

        public bool IsIO90002Enabled
        {
            get
            {
                return _isIO90002Enabled;
            }

            set
            {
                _isIO90002Enabled = value;
                OnPropertyChanged("IO90002");
            }
        }

        #endregion
        #region Private Methods

        private SettingsModifiedType GetProgramSettingsModifiedFlags()
        {
            return _programSettingsModifiedFlags;
        }

        #endregion

        #endregion

        #region Public Methods

        public void ClearProgramSettingsModifiedFlags()
        {
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        public void Clear()
        {
            // A null property name tells listeners every property may have changed; the seven
            // enable flags and the modified flags keep their values.
            _source.Clear();
            OnPropertyChanged(null);
        }

        #endregion
    }
}
