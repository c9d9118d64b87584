/*
 * Keeps one sensor channel's alarm configuration in its own fields, while port and unit
 * information is read from the owning SensorChannelManager and the user unit is written back to
 * it. Each alarm setter ignores a value equal to the current one (for floats, one within
 * ProgrammingData.FloatModifiedCheck), then stores it, raises PropertyChanged and ORs
 * NonDestructiveModified into ProgramSettingsModifiedFlags. The flag setter notifies only on the
 * first modification and on clearing, so a bound view can react once to a pending change.
 * Validation goes through the IDataErrorInfo indexer, which Validate calls for every public
 * property name.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Garlavia.Melmedor.FL900.Annotations;
using Garlavia.Melmedor.Infrastructure.Comparables;
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.AlarmLog;
using Modbus.Garlavia.NBL.RPTemplate;

namespace Garlavia.Melmedor.FL900.Programming {
    /// <summary>
    /// Holds the alarm settings of a sensor channel
    /// Adds PropertyChanged event and programming modified flags
    /// </summary>
    public class ChannelAlarmManager : INotifyPropertyChanged, IDataErrorInfo, Infrastructure.ValidationRules.IValidateData {
        #region Private Data
        /// <summary>
        /// Starts at the enum's default; in this class bits are only added through the setters
        /// below, and are removed only by ClearProgramSettingsModifiedFlags.
        /// </summary>
        private SettingsModifiedType _programSettingsModifiedFlags;
        private TChannelAlarmSettings.eTriggerType _triggerType;
        private float _triggerValue;
        /// <summary>
        /// These defaults are assigned straight to the fields, so a new instance starts with
        /// deadband 1 and a 60-minute period without being flagged as modified.
        /// </summary>
        private float _deadband = 1F;
        private byte _timePeriodMinutes = 60;
        private bool _isEnabled;
        private bool _sendSMSFromLogger;
        private bool _sendEmailFromLogger;
        private bool _triggerSampler;
        private bool _switchToSecondaryLogInterval;
        private bool _switchToSecondaryCallInterval;
        private bool _sendSMSFromServer;
        private bool _sendEmailFromServer;
        #endregion

        #region C-Tor
        /// <summary>
        /// Owner is not checked for null, yet PortNumber, BaseUnit and UserUnit dereference it.
        /// TriggerType goes through its setter, so a trigger type other than the enum's default
        /// leaves the new instance flagged NonDestructiveModified, while the default value leaves
        /// it unflagged.
        /// </summary>
        public ChannelAlarmManager(SensorChannelManager owner, TChannelAlarmSettings.eTriggerType triggerType) {
            Owner = owner;
            TriggerType = triggerType;
        }
        #endregion

        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged(string propertyName) {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region IDataErrorInfo Implementation
        public string Error {
            get { return null; }
        }

        /// <summary>
        /// Returns a message only for TriggerValue or Deadband holding NaN; every other name, known
        /// or not, yields null, which means no error.
        /// </summary>
        public string this[string columnName] {
            get {
                string result = null;
                switch (columnName) {
                    case "TriggerValue":
                        if (float.IsNaN(TriggerValue)) result = Resources.FL900_Programming_ValueInvalidMsg;
                        break;
                    case "Deadband":
                        if (float.IsNaN(Deadband)) result = Resources.FL900_Programming_ValueInvalidMsg;
                        break;
                }
                return result;
            }
        }

        public bool Validate() {
            // The result is true exactly when neither TriggerValue nor Deadband is NaN. A new case
            // in the indexer is picked up here automatically, as long as its name matches a public
            // property.
            return ((from p in typeof(ChannelAlarmManager).GetProperties() select this[p.Name]).All(s => s == null));
        }
        #endregion

        #region Programming Settings Modified Flag Implementation

        /// <summary>
        /// Gets/sets programming settings modified flags
        /// </summary>
        public SettingsModifiedType ProgramSettingsModifiedFlags {
            get { return _programSettingsModifiedFlags; }
            // Trace: with NonDestructiveModified already set, a setter assigns current |
            // NonDestructiveModified, which equals current, so the superset test below returns
            // without notifying. Only the first change after a clear raises this property's
            // notification.
            private set {
                //If we are currently indicating pending destructive/non-destructive changes and the new
                //value is just nothing modified, clear the modified flags unconditionally; once a
                //destructive change has been made, all future changes are the same... destructive.
                if (((_programSettingsModifiedFlags & (SettingsModifiedType.NonDestructiveModified |
                                                       SettingsModifiedType.DestructiveModified)) != 0) &&
                    (value == SettingsModifiedType.NothingModified)) {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                    return;
                }

                //If the new value isn't any different from what we already have we don't need to do anything.
                if ((_programSettingsModifiedFlags & value) == value) return;

                _programSettingsModifiedFlags = value;
                OnPropertyChanged("ProgramSettingsModifiedFlags");
            }
        }
        #endregion

        #region Manager Properties
        /// <summary>
        /// Set once in the constructor; the properties below read through it, so it must not be
        /// null.
        /// </summary>
        public SensorChannelManager Owner { get; private set; }
        public int PortNumber { get { return Owner.PortNumber; } }
        public TNBLUnits.eNBLUnitID BaseUnit { get { return Owner.BaseUnit; } }
        public TNBLUnits.eNBLUnitID UserUnit {
            get { return Owner.UserUnit; }
            // Writes to the owner, then also raises TriggerValue and Deadband so that bound views
            // re-read and re-validate them. Those two values are not converted to the new unit
            // here.
            set {
                if (Owner.UserUnit == value) return;
                Owner.UserUnit = value;
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                OnPropertyChanged("UserUnit");
                OnPropertyChanged("TriggerValue");
                OnPropertyChanged("Deadband");
            }
        }
        #endregion

        #region TChannelAlarmSettings Properties
        public TChannelAlarmSettings.eTriggerType TriggerType {
            get { return _triggerType; }
            private set {
                if (_triggerType == value) return;
                _triggerType = value;
                OnPropertyChanged("TriggerType");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float TriggerValue {
            get { return _triggerValue; }
            set {
                // NaN is always stored: the difference with NaN is NaN and the comparison is
                // false, which is how the indexer's NaN check can fire. A smaller change is
                // dropped; for example, with a tolerance of 0.001, moving 5.0 to 5.0005 keeps 5.0
                // and marks nothing.
                if (Math.Abs(_triggerValue - value) < ProgrammingData.FloatModifiedCheck) return;
                _triggerValue = value;
                OnPropertyChanged("TriggerValue");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float Deadband {
            get { return _deadband; }
            set {
                // Follows the same tolerance rule as TriggerValue, so a NaN deadband is accepted
                // and then reported by the indexer.
                if (Math.Abs(_deadband - value) < ProgrammingData.FloatModifiedCheck) return;
                _deadband = value;
                OnPropertyChanged("Deadband");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Because this is a byte, it can only hold 0 to 255 minutes; no other range check is made.
        /// </summary>
        public byte TimePeriodMinutes {
            get { return _timePeriodMinutes; }
            set {
                if (_timePeriodMinutes == value) return;
                _timePeriodMinutes = value;
                OnPropertyChanged("TimePeriodMinutes");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool IsEnabled {
            get { return _isEnabled; }
            set {
                if (_isEnabled == value) return;
                _isEnabled = value;
                OnPropertyChanged("IsEnabled");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool SendSMSFromLogger {
            get { return _sendSMSFromLogger; }
            set {
                if (_sendSMSFromLogger == value) return;
                _sendSMSFromLogger = value;
                OnPropertyChanged("SendSMSFromLogger");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool SendEmailFromLogger {
            get { return _sendEmailFromLogger; }
            set {
                if (_sendEmailFromLogger == value) return;
                _sendEmailFromLogger = value;
                OnPropertyChanged("SendEmailFromLogger");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool TriggerSampler {
            get { return _triggerSampler; }
            set {
                if (_triggerSampler == value) return;
                _triggerSampler = value;
                OnPropertyChanged("TriggerSampler");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool SwitchToSecondaryLogInterval {
            get { return _switchToSecondaryLogInterval; }
            set {
                if (_switchToSecondaryLogInterval == value) return;
                _switchToSecondaryLogInterval = value;
                OnPropertyChanged("SwitchToSecondaryLogInterval");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool SwitchToSecondaryCallInterval {
            get { return _switchToSecondaryCallInterval; }
            set {
                if (_switchToSecondaryCallInterval == value) return;
                _switchToSecondaryCallInterval = value;
                OnPropertyChanged("SwitchToSecondaryCallInterval");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool SendSMSFromServer {
            get { return _sendSMSFromServer; }
            set {
                if (_sendSMSFromServer == value) return;
                _sendSMSFromServer = value;
                OnPropertyChanged("SendSMSFromServer");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool SendEmailFromServer {
            get { return _sendEmailFromServer; }
            set {
                if (_sendEmailFromServer == value) return;
                _sendEmailFromServer = value;
                OnPropertyChanged("SendEmailFromServer");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Goes through the flag setter, so it notifies only when a modified bit was actually set.
        /// </summary>
        public void ClearProgramSettingsModifiedFlags() { ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified; }
        #endregion
    }
}
