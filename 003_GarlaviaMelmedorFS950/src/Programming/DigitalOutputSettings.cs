/*
 * Wraps a device program settings object and exposes its internal and IO9000 digital output and AC
 * relay enable flags as bindable properties. Each property reads and writes the wrapped object
 * directly and holds no copy of its own. Change notification runs in the other direction: the
 * wrapped object's data-changed event triggers PropertyChanged here and marks the settings as
 * modified. The only state kept locally is the modified-flags value, which callers read and reset
 * through ClearProgramSettingsModifiedFlags. Validation walks the public properties by reflection
 * and asks the indexer about each one.
 */
namespace Garlavia.Melmedor.FS950.Programming
{
    using System;
    using System.Linq;
    using System.Reflection;

    public class DigitalOutputSettings :
        System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.IDataErrorInfo, Infrastructure.ValidationRules.IValidateData, Infrastructure.ValidationRules.IValidateDataWithErrorMessages
    {
        /// <summary>
        /// The wrapped settings object. Every enable property reads and writes it, and its
        /// OnDataChanged event is the only source of change notifications for those properties.
        /// </summary>
        private readonly Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings _source;
        /// <summary>
        /// Backing store for the modified flags. It starts at the enum's default value and is
        /// changed only through the ProgramSettingsModifiedFlags setter.
        /// </summary>
        private SettingsModifiedType _programSettingsModifiedFlags;

        public DigitalOutputSettings(Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings source)
        {
            if (source == null)
            {
                throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.FS950.ProgramSettings.DigitalOutputSettings'");
            }

            this._source = source;
            // Subscribing here means the wrapped object holds a reference back to this wrapper for
            // as long as the subscription lasts.
            this._source.OnDataChanged += this.SourceDataChangedHandler;
        }

        private void SourceDataChangedHandler(object sender, Modbus.Garlavia.FS950.DataChangedEventArgs dataChangedEventArgs)
        {
            // Events raised by any other sender type are ignored.
            if (!(sender is Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings))
            {
                return;
            }

            // Only the twelve output and relay enable names are handled. Changes to any other data
            // item in the shared settings object do not mark this group as modified.
            if (dataChangedEventArgs != null &&
                (dataChangedEventArgs.DataName == "IsInternalDigitalOutput1Enabled" ||
                dataChangedEventArgs.DataName == "IsInternalDigitalOutput2Enabled" ||
                dataChangedEventArgs.DataName == "IsInternalAcRelay1Enabled" ||
                dataChangedEventArgs.DataName == "IsInternalAcRelay2Enabled" ||
                dataChangedEventArgs.DataName == "IsIo9000AcRelay1Enabled" ||
                dataChangedEventArgs.DataName == "IsIo9000AcRelay2Enabled" ||
                dataChangedEventArgs.DataName == "IsIo9000AcRelay3Enabled" ||
                dataChangedEventArgs.DataName == "IsIo9000AcRelay4Enabled" ||
                dataChangedEventArgs.DataName == "IsIo9000DigitalOutput1Enabled" ||
                dataChangedEventArgs.DataName == "IsIo9000DigitalOutput2Enabled" ||
                dataChangedEventArgs.DataName == "IsIo9000DigitalOutput3Enabled" ||
                dataChangedEventArgs.DataName == "IsIo9000DigitalOutput4Enabled"))
            {
                this.OnPropertyChanged("DigitalOutputsEnabled");
                // A repeated change does not raise a second notification, because the setter
                // returns early when the stored flags already contain the value.
                this.ProgramSettingsModifiedFlags = SettingsModifiedType.NonDestructiveModified;
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot turn the call into a null invocation.
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                System.ComponentModel.PropertyChangedEventArgs e = new System.ComponentModel.PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }

        #region IDataErrorInfo Members

        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Because this indexer returns null for every name, both Validate overloads report
        /// success.
        /// </summary>
        public string this[string columnName]
        {
            get { return null; }
        }

        #endregion

        #region IValidateData
        public bool Validate()
        {            
            // GetProperties returns every public instance property, including Error,
            // ProgramSettingsModifiedFlags and the indexer's Item. Each name is passed to the
            // indexer, and the result is true only when the indexer returns null for all of them.
            return typeof(DigitalOutputSettings).GetProperties().All(p => this[p.Name] == null);                         
        }
        #endregion

        #region IValidateDataWithErrorMessages Members

        public bool Validate(out string errorMessage)
        {
            // Each failing property adds a newline followed by its name. An empty message
            // afterwards means nothing failed, and the method returns true.
            errorMessage = string.Empty;
            foreach (PropertyInfo p in typeof(DigitalOutputSettings).GetProperties())
            {
                if (this[p.Name] != null)
                {
                    if (errorMessage == string.Empty)
                    {
                        errorMessage = "\n" + p.Name + " in DigitalOutputSettings under Alarms Tab";
                    }
                    else
                    {
                        errorMessage = errorMessage + "\n" + p.Name + " in DigitalOutputSettings under Alarms Tab";
                    }
                }
            }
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
        #region Program Setting Membership Flags

        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get { return this.GetProgramSettingsModifiedFlags(); }
            private set
            {
                // A reset request is honoured whenever either modified bit is set. It overwrites
                // the stored flags and raises a notification even though the containment check
                // below would otherwise reject it.
                if ((this._programSettingsModifiedFlags &
                    (SettingsModifiedType.NonDestructiveModified |
                     SettingsModifiedType.DestructiveModified)) != SettingsModifiedType.NothingModified &&
                    value == SettingsModifiedType.NothingModified)
                {
                    this._programSettingsModifiedFlags = value;
                    this.OnPropertyChanged("ProgramSettingsModifiedFlags");
                    return;
                }

                // If every bit of the new value is already present, nothing changes and no event
                // is raised. For example, a second NonDestructiveModified after a first one is
                // dropped here.
                if ((this._programSettingsModifiedFlags & value) == value)
                {
                    return;
                }

                // The new value replaces the stored flags instead of being OR-ed into them.
                // Setting NonDestructiveModified while only DestructiveModified is stored
                // therefore drops the destructive bit.
                this._programSettingsModifiedFlags = value;
                this.OnPropertyChanged("ProgramSettingsModifiedFlags");
            }
        }

        #endregion Program Setting Membership Flags

        #region Properties DigitalOutputs

        /// <summary>
        /// Each enable property is a pass-through with no notification of its own. A binding learns
        /// of a change only if the wrapped object then raises OnDataChanged with this name, which
        /// the handler turns into a DigitalOutputsEnabled notification.
        /// </summary>
        public bool IsInternalDigitalOutput1Enabled
        {
            get
            {
                return this._source.IsInternalDigitalOutput1Enabled;
            }
            set
            {
                this._source.IsInternalDigitalOutput1Enabled = value;
            }
        }

        public bool IsInternalDigitalOutput2Enabled
        {
            get
            {
                return this._source.IsInternalDigitalOutput2Enabled;
            }
            set
            {
                this._source.IsInternalDigitalOutput2Enabled = value;
            }
        }

        public bool IsIo9000DigitalOutput1Enabled
        {
            get
            {
                return this._source.IsIo9000DigitalOutput1Enabled;
            }
            set
            {
                this._source.IsIo9000DigitalOutput1Enabled = value;
            }
        }

        public bool IsIo9000DigitalOutput2Enabled
        {
            get
            {
                return this._source.IsIo9000DigitalOutput2Enabled;
            }
            set
            {
                this._source.IsIo9000DigitalOutput2Enabled = value;
            }
        }

        public bool IsIo9000DigitalOutput3Enabled
        {
            get
            {
                return this._source.IsIo9000DigitalOutput3Enabled;
            }
            set
            {
                this._source.IsIo9000DigitalOutput3Enabled = value;
            }
        }

        public bool IsIo9000DigitalOutput4Enabled
        {
            get
            {
                return this._source.IsIo9000DigitalOutput4Enabled;
            }
            set
            {
                this._source.IsIo9000DigitalOutput4Enabled = value;
            }
        }
        #endregion

        #region Properties AcRelays

        public bool IsInternalAcRelay1Enabled
        {
            get
            {
                return this._source.IsInternalAcRelay1Enabled;
            }
            set
            {
                this._source.IsInternalAcRelay1Enabled = value;
            }
        }

        public bool IsInternalAcRelay2Enabled
        {
            get
            {
                return this._source.IsInternalAcRelay2Enabled;
            }
            set
            {
                this._source.IsInternalAcRelay2Enabled = value;
            }
        }

        public bool IsIo9000AcRelay1Enabled
        {
            get
            {
                return this._source.IsIo9000AcRelay1Enabled;
            }
            set
            {
                this._source.IsIo9000AcRelay1Enabled = value;
            }
        }

        public bool IsIo9000AcRelay2Enabled
        {
            get
            {
                return this._source.IsIo9000AcRelay2Enabled;
            }
            set
            {
                this._source.IsIo9000AcRelay2Enabled = value;
            }
        }

        public bool IsIo9000AcRelay3Enabled
        {
            get
            {
                return this._source.IsIo9000AcRelay3Enabled;
            }
            set
            {
                this._source.IsIo9000AcRelay3Enabled = value;
            }
        }

        public bool IsIo9000AcRelay4Enabled
        {
            get
            {
                return this._source.IsIo9000AcRelay4Enabled;
            }
            set
            {
                this._source.IsIo9000AcRelay4Enabled = value;
            }
        }

        #endregion Properties

        private SettingsModifiedType GetProgramSettingsModifiedFlags()
        {
            return this._programSettingsModifiedFlags;
        }

        /// <summary>
        /// Goes through the property setter, so the reset raises a notification only when a
        /// modified bit was set or the stored flags do not already contain NothingModified.
        /// </summary>
        public void ClearProgramSettingsModifiedFlags()
        {
            this.ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        internal void ValueTypeDataFromSource()
        {
        }

        internal void ValueTypeDataToSource()
        {
        }

        public void Clear()
        {
            // The wrapped object is cleared first, so the refresh below shows the cleared values.
            this._source.Clear();
            this.ValueTypeDataFromSource();
            // A null property name tells INotifyPropertyChanged listeners that every property may
            // have changed, so bound views re-read all of them.
            this.OnPropertyChanged(null);
        }
    }
}
