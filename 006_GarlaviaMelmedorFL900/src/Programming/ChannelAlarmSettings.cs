/*
 * Wraps a TChannelAlarmSettings instance, reading and writing its scalar alarm settings directly
 * on it while keeping a local observable copy of its alarm action list for binding. Scalar setters
 * skip unchanged values, write to the source, raise PropertyChanged and OR NonDestructiveModified
 * into ProgramSettingsModifiedFlags, whose setter follows the same rule as ChannelAlarmManager's.
 * Within this class, an alarm action edit changes the local list first, and ValueTypeDataToSource
 * then rewrites the source's list from it. ValueTypeDataFromSource copies the other way, after
 * construction or after the source is cleared.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.AlarmLog;
using Modbus.Garlavia.NBL.RPTemplate;

namespace Garlavia.Melmedor.FL900.Programming {
    /// <summary>
    /// Decorates TChannelAlarmSettings class with some handy methods and some INotifyPropertyChanged and 
    /// programming modified flags.
    /// </summary>
    public class ChannelAlarmSettings : INotifyPropertyChanged, Infrastructure.ValidationRules.IValidateData {
        #region Private Data
        /// <summary>
        /// Scalar properties keep no local copy, so a change made directly on this object shows up
        /// here but raises no notification.
        /// </summary>
        private readonly TChannelAlarmSettings _source;
        private SettingsModifiedType _programSettingsModifiedFlags;
        /// <summary>
        /// A local copy of the source's alarm actions that only this class modifies; the read-only
        /// wrapper exposes it to callers, along with its change events.
        /// </summary>
        private readonly ObservableCollection<TAlarmLogRec.eAlarmAction> _alarmActions;
        private readonly ReadOnlyObservableCollection<TAlarmLogRec.eAlarmAction> _alarmActionsReadOnly;
        #endregion

        #region C-Tor
        public ChannelAlarmSettings(TChannelAlarmSettings source) {
            // Every property reads through the source, so a null source is rejected at once, with
            // ArgumentException.
            if (source == null) throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.NBL.RPTemplate.TChannelAlarmSettings'");
            _source = source;
            _alarmActions = new ObservableCollection<TAlarmLogRec.eAlarmAction>();
            _alarmActionsReadOnly = new ReadOnlyObservableCollection<TAlarmLogRec.eAlarmAction>(_alarmActions);
            ValueTypeDataFromSource();
        }
        #endregion

        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName) {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler == null) return;
            var e = new PropertyChangedEventArgs(propertyName);
            handler(this, e);
        }
        #endregion

        #region ValidationRules.IValidateData
        /// <summary>
        /// Always succeeds; none of this wrapper's settings is checked.
        /// </summary>
        public bool Validate() { return true; }
        #endregion

        #region Programming Settings Modified Flag Implementation

        /// <summary>
        /// Gets/sets programming settings modified flags
        /// </summary>
        public SettingsModifiedType ProgramSettingsModifiedFlags {
            get { return _programSettingsModifiedFlags; }
            // The superset test below makes a repeated |= NonDestructiveModified a no-op, so only
            // the first change after a clear raises a notification.
            private set {
                // If we are currently indicating pending destructive/non-destructive changes and the new
                // value is just nothing modified, clear the modified flags unconditionally; once a
                // destructive change has been made, all future changes are the same... destructive.
                if (((_programSettingsModifiedFlags & (SettingsModifiedType.DestructiveModified | SettingsModifiedType.NonDestructiveModified)) != 0) &&
                    (value == SettingsModifiedType.NothingModified)) {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                    return;
                }

                // If the new value isn't any different from what we already have we don't need to do anything.
                if ((_programSettingsModifiedFlags & value) == value) return;

                _programSettingsModifiedFlags = value;
                OnPropertyChanged("ProgramSettingsModifiedFlags");
            }
        }
        #endregion

        #region Decorator Properties

        /// <summary>
        /// Gets/sets enabled flag
        /// </summary>
        public bool Enabled {
            get { return _source.Enabled; }
            set {
                if (_source.Enabled == value) return;
                _source.Enabled = value;
                OnPropertyChanged("Enabled");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Gets/sets measurement source
        /// </summary>
        public eLogChannel MeasurementSource {
            get { return _source.MeasurementSource; }
            set {
                if (_source.MeasurementSource == value) return;
                _source.MeasurementSource = value;
                OnPropertyChanged("MeasurementSource");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Gets/sets trigger type
        /// </summary>
        public TChannelAlarmSettings.eTriggerType TriggerType {
            get { return _source.TriggerType; }
            set {
                if (_source.TriggerType == value) return;
                _source.TriggerType = value;
                OnPropertyChanged("TriggerType");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Gets/sets trigger value
        /// </summary>
        public float TriggerValue {
            get { return _source.TriggerValue; }
            set {
                // A NaN value always passes this test, because any comparison with NaN is false,
                // so it is written to the source.
                if (Math.Abs(_source.TriggerValue - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.TriggerValue = value;
                OnPropertyChanged("TriggerValue");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Gets/sets deadband
        /// </summary>
        public float Deadband {
            get { return _source.Deadband; }
            set {
                if (Math.Abs(_source.Deadband - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.Deadband = value;
                OnPropertyChanged("Deadband");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Gets/sets time period minutes
        /// </summary>
        public byte TimePeriodMinutes {
            get { return _source.TimePeriodMinutes; }
            set {
                if (_source.TimePeriodMinutes == value) return;
                _source.TimePeriodMinutes = value;
                OnPropertyChanged("TimePeriodMinutes");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Gets alarm actions
        /// </summary>
        public ReadOnlyObservableCollection<TAlarmLogRec.eAlarmAction> AlarmActions { get { return _alarmActionsReadOnly; } }

        /// <summary>
        /// Gets/sets alarm action flags
        /// </summary>
        public short AlarmActionFlags {
            // Builds a mask with bit n set for each action whose numeric value is n: actions
            // valued 0 and 3 give 1 | 8 = 9. An empty list gives 0.
            get { return AlarmActions.Aggregate<TAlarmLogRec.eAlarmAction, short>(0, (current, a) => (short)(current | (1 << (short)a))); }
            set {
                // Rebuilds the list from scratch, so bound views see a Reset followed by one Add
                // per action, in ascending order of value. A set bit with no matching enum member
                // is dropped; for example, 9 restores the actions valued 0 and 3.
                _alarmActions.Clear();
                foreach (var i in Enum.GetValues(typeof(TAlarmLogRec.eAlarmAction)).Cast<int>().Where(i => ((short)(1 << i) & value) != 0)) 
                    _alarmActions.Add((TAlarmLogRec.eAlarmAction)i);
                // Pushes the rebuilt list to the source and marks the settings modified, even when
                // the mask matches the current actions. No PropertyChanged is raised for
                // AlarmActionFlags itself.
                ValueTypeDataToSource();
            }
        }
        #endregion

        #region Public Methods
        public void ClearProgramSettingsModifiedFlags() { ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified; }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Reading from the source never marks anything modified, so the constructor
        /// and Clear leave the modified flags as they were.
        /// </summary>
        internal void ValueTypeDataFromSource() {
            _alarmActions.Clear();
            foreach (var a in _source.GetAlarmActions()) _alarmActions.Add(a);
        }

        internal void ValueTypeDataToSource() {
            // Rewrites the source's list in the local order, so both lists match after any edit
            // made here.
            _source.ClearAlarmActions();
            foreach (var a in AlarmActions) _source.AddAlarmAction(a);
            ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
        }
        #endregion

        #region Decorator Methods
        /// <summary>
        /// Empties the source and then reloads from it, which leaves the local list empty too;
        /// unlike Clear, this marks the settings modified.
        /// </summary>
        public void ClearAlarmActions() {
            _source.ClearAlarmActions();
            ValueTypeDataFromSource();
            ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
        }

        /// <summary>
        /// The null property name raised at the end tells bound views that every property may have
        /// changed, which covers whatever _source.Clear reset.
        /// </summary>
        public void Clear() {
            _source.Clear();
            ValueTypeDataFromSource();

            //Do this last because it will cause notification callbacks to retrieve data from us
            OnPropertyChanged(null);
        }

        /// <summary>
        /// A linear search of the local list, which matches the source after every edit made
        /// through this class.
        /// </summary>
        public bool AlarmActionExists(TAlarmLogRec.eAlarmAction action) {
            return AlarmActions.IndexOf(action) >= 0;
        }

        public void AddAlarmAction(TAlarmLogRec.eAlarmAction action) {
            // A duplicate is not added again, but the source is still rewritten and the settings
            // are still marked modified.
            if (_alarmActions.IndexOf(action) < 0) _alarmActions.Add(action);
            ValueTypeDataToSource();
        }

        public void RemoveAlarmAction(TAlarmLogRec.eAlarmAction action) {
            // Removing an absent action leaves the list unchanged, yet the source is still
            // rewritten and the settings marked modified.
            _alarmActions.Remove(action);
            ValueTypeDataToSource();
        }
        #endregion
    }
}
