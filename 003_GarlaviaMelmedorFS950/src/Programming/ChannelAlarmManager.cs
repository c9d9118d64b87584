/*
 * Keeps one alarm of a sensor channel as editable state: its trigger, limits, enabled flag and a
 * bit set of alarm actions exposed as one bool property per bit. Each setter ignores an unchanged
 * value, raises PropertyChanged and adds NonDestructiveModified to the modified flags, and the
 * owning SensorChannelManager listens for the flags' change and folds them into its own. Unit,
 * port number and base unit are read through that owner. Validation goes through the
 * IDataErrorInfo indexer, which reports NaN trigger values and deadbands.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Garlavia.Melmedor.FS950.Annotations;
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Programming {
    /// <summary>
    /// Holds the alarm settings of a sensor channel
    /// Adds PropertyChanged event and programming modified flags
    /// </summary>
    public class ChannelAlarmManager : INotifyPropertyChanged, IDataErrorInfo, Infrastructure.ValidationRules.IValidateData {
        #region Private Data
        private SettingsModifiedType _programSettingsModifiedFlags;
        private ChannelAlarmTriggerType _triggerType;
        private float _triggerValue;
        /// <summary>
        /// A new alarm defaults to a deadband of 1 and a 60 minute period.
        /// </summary>
        private float _deadband = 1F;
        private ushort _timePeriodMinutes = 60;
        private bool _isEnabled;
        private AlarmActionType _alarmActionType;
        #endregion

        #region C-Tor
        /// <summary>
        /// Owner is assigned first since PortNumber, BaseUnit and UserUnit all read through it. The
        /// private TriggerType setter then compares against the field's default, so a trigger
        /// different from that default raises PropertyChanged and sets NonDestructiveModified;
        /// callers that want an unmodified alarm, such as SensorChannelManager.ResetAlarms, clear
        /// the flags right after construction.
        /// </summary>
        public ChannelAlarmManager(SensorChannelManager owner, ChannelAlarmTriggerType triggerType) {
            Owner = owner;
            TriggerType = triggerType;
        }
        #endregion

        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged(string propertyName) {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region IDataErrorInfo Implementation
        public string Error {
            get { return null; }
        }

        /// <summary>
        /// Returns the localized invalid-value message for TriggerValue or Deadband when the stored
        /// value is NaN, and null in every other case, including names the switch does not list;
        /// null means valid.
        /// </summary>
        public string this[string columnName] {
            get {
                string result = null;
                switch (columnName) {
                    case "TriggerValue":
                        if (float.IsNaN(TriggerValue)) result = Resources.FS950_Programming_ValueInvalidMsg;
                        break;
                    case "Deadband":
                        if (float.IsNaN(Deadband)) result = Resources.FS950_Programming_ValueInvalidMsg;
                        break;
                }
                return result;
            }
        }

        public bool Validate() {
            // Calls the indexer once per public non-indexed property of this type, by name, and is
            // valid only when every call returns null; the indexer itself is skipped because it
            // has an index parameter. A new rule added to the indexer's switch is picked up here
            // without further changes.
            return ((from p in typeof(ChannelAlarmManager).GetProperties() where p.GetIndexParameters().Length == 0 select this[p.Name]).All(s => s == null));
        }
        #endregion

        #region Programming Settings Modified Flag Implementation

        /// <summary>
        /// Gets/sets programming settings modified flags
        /// </summary>
        public SettingsModifiedType ProgramSettingsModifiedFlags {
            get { return _programSettingsModifiedFlags; }
            // Every caller in this class except ClearProgramSettingsModifiedFlags passes the
            // current flags OR'd with a new bit, so the stored value only gains bits until it is
            // cleared with NothingModified.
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

                // Only reached when the new value holds a bit the current flags lack. Example:
                // with NonDestructiveModified set, a caller ORs in NonDestructiveModified again;
                // the value equals the old flags and the check above returns without an event.
                _programSettingsModifiedFlags = value;
                OnPropertyChanged("ProgramSettingsModifiedFlags");
            }
        }
        #endregion

        #region Manager Properties
        public SensorChannelManager Owner { get; private set; }
        public int PortNumber { get { return Owner.PortNumber; } }
        public UnitType BaseUnit { get { return Owner.BaseUnit; } }
        public UnitType UserUnit {
            get { return Owner.UserUnit; }
            // Writes through to the owning channel, whose setter records its own modification, and
            // marks the alarm modified too. The stored trigger value and deadband are not
            // converted; only their change events are raised so anything showing them with the
            // unit refreshes.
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

        #region Channel Alarm Properties
        public ChannelAlarmTriggerType TriggerType {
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
                // Differences below ProgrammingData.FloatModifiedCheck count as no change. A NaN
                // on either side never passes this check, because any comparison with NaN is
                // false, so a NaN is always stored and then reported by the indexer.
                if (Math.Abs(_triggerValue - value) < ProgrammingData.FloatModifiedCheck) return;
                _triggerValue = value;
                OnPropertyChanged("TriggerValue");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float Deadband {
            get { return _deadband; }
            set {
                // Same tolerance as TriggerValue: with a stored deadband of 1, a new value closer
                // to 1 than FloatModifiedCheck is dropped and raises nothing.
                if (Math.Abs(_deadband - value) < ProgrammingData.FloatModifiedCheck) return;
                _deadband = value;
                OnPropertyChanged("Deadband");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public ushort TimePeriodMinutes {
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

        /// <summary>
        /// The actions the logger takes in alarm, as written to the program. Each action flag
        /// below reads and writes one bit of it.
        /// </summary>
        public AlarmActionType AlarmActionType {
            get { return _alarmActionType; }
            set {
                // Every action flag property assigns through here via SetAction, so this check
                // also makes setting a flag to its current state a no-op.
                if (_alarmActionType == value) return;
                _alarmActionType = value;
                // Every action flag may have changed with it.
                OnPropertyChanged(string.Empty);
                // The flags setter raises its own ProgramSettingsModifiedFlags event, the one name
                // the owning channel forwards; the empty-name event above is not forwarded.
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Each bool below maps to one AlarmActionType member: the getter tests it with HasAction
        /// and the setter sets or clears it with SetAction.
        /// </summary>
        public bool SendSMSFromLogger { get { return HasAction(AlarmActionType.SMSFromLogger); } set { SetAction(AlarmActionType.SMSFromLogger, value); } }
        public bool SendEmailFromLogger { get { return HasAction(AlarmActionType.EmailFromLogger); } set { SetAction(AlarmActionType.EmailFromLogger, value); } }
        public bool TriggerSampler { get { return HasAction(AlarmActionType.TriggerSampler); } set { SetAction(AlarmActionType.TriggerSampler, value); } }
        public bool LogInAlarmLog { get { return HasAction(AlarmActionType.RecordAlarmInAlarmLog); } set { SetAction(AlarmActionType.RecordAlarmInAlarmLog, value); } }
        public bool SwitchToSecondaryLogInterval { get { return HasAction(AlarmActionType.SwitchToSecondaryLoggingIntervalDuringAlarm); } set { SetAction(AlarmActionType.SwitchToSecondaryLoggingIntervalDuringAlarm, value); } }
        public bool SwitchToSecondaryCallInterval { get { return HasAction(AlarmActionType.SwitchToSecondaryCallInterval); } set { SetAction(AlarmActionType.SwitchToSecondaryCallInterval, value); } }
        public bool ActivateInternalRelay1 { get { return HasAction(AlarmActionType.TriggerInternalRelay1); } set { SetAction(AlarmActionType.TriggerInternalRelay1, value); } }
        public bool ActivateInternalRelay2 { get { return HasAction(AlarmActionType.TriggerInternalRelay2); } set { SetAction(AlarmActionType.TriggerInternalRelay2, value); } }
        public bool ActivateInternalDigitalOutput1 { get { return HasAction(AlarmActionType.TriggerInternalDigitalOutput1); } set { SetAction(AlarmActionType.TriggerInternalDigitalOutput1, value); } }
        public bool ActivateInternalDigitalOutput2 { get { return HasAction(AlarmActionType.TriggerInternalDigitalOutput2); } set { SetAction(AlarmActionType.TriggerInternalDigitalOutput2, value); } }
        public bool ActivateIO9000Relay1 { get { return HasAction(AlarmActionType.TriggerIO9000Relay1); } set { SetAction(AlarmActionType.TriggerIO9000Relay1, value); } }
        public bool ActivateIO9000Relay2 { get { return HasAction(AlarmActionType.TriggerIO9000Relay2); } set { SetAction(AlarmActionType.TriggerIO9000Relay2, value); } }
        public bool ActivateIO9000Relay3 { get { return HasAction(AlarmActionType.TriggerIO9000Relay3); } set { SetAction(AlarmActionType.TriggerIO9000Relay3, value); } }
        public bool ActivateIO9000Relay4 { get { return HasAction(AlarmActionType.TriggerIO9000Relay4); } set { SetAction(AlarmActionType.TriggerIO9000Relay4, value); } }
        public bool ActivateIO9000DigitalOutput1 { get { return HasAction(AlarmActionType.TriggerIO9000DigitalOutput1); } set { SetAction(AlarmActionType.TriggerIO9000DigitalOutput1, value); } }
        public bool ActivateIO9000DigitalOutput2 { get { return HasAction(AlarmActionType.TriggerIO9000DigitalOutput2); } set { SetAction(AlarmActionType.TriggerIO9000DigitalOutput2, value); } }
        public bool ActivateIO9000DigitalOutput3 { get { return HasAction(AlarmActionType.TriggerIO9000DigitalOutput3); } set { SetAction(AlarmActionType.TriggerIO9000DigitalOutput3, value); } }
        public bool ActivateIO9000DigitalOutput4 { get { return HasAction(AlarmActionType.TriggerIO9000DigitalOutput4); } set { SetAction(AlarmActionType.TriggerIO9000DigitalOutput4, value); } }

        #endregion

        #region Public Methods
        /// <summary>
        /// Goes through the flags setter with NothingModified; when a non-destructive or
        /// destructive change is recorded, the setter's first branch clears the flags and raises
        /// the event.
        /// </summary>
        public void ClearProgramSettingsModifiedFlags() { ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified; }
        #endregion

        #region Private Methods
        private bool HasAction(AlarmActionType action) {
            // True only when every bit of the given member is set in the stored actions.
            return (_alarmActionType & action) == action;
        }

        private void SetAction(AlarmActionType action, bool value) {
            // Sets the bits with OR or removes them with AND NOT, then assigns through
            // AlarmActionType so its change check, notification and modified flag apply. Example:
            // with actions A|B, clearing B gives A; clearing B again gives A once more and the
            // setter returns early.
            AlarmActionType = value ? (_alarmActionType | action) : (_alarmActionType & ~action);
        }
        #endregion
    }
}
