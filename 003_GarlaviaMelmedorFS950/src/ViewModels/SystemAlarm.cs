/*
 * Holds one system alarm's action settings for editing. Each boolean property mirrors one bit of
 * the AlarmAction flags on the wrapped ProgramSettings.SystemAlarm record, and a single-choice
 * selector picks from a fixed list of action types. Each boolean setter stores its backing field,
 * sets or clears its bit on SystemAlarmInfo, calls Owner.UpdateSystemAlarms, raises
 * PropertyChanged and adds DestructiveModified to ProgramSettingsModifiedFlags. SystemAlarmInfo is
 * null after construction. It has to be assigned before any boolean setter, the
 * SelectedAlarmActionType setter or AlarmActionTypeText is used, since all of these dereference
 * it. The constructor fills AlarmActionTypeList, which the selector searches for the entry equal
 * to the whole AlarmAction value.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.FS950.Annotations;
using System.Linq;



namespace Garlavia.Melmedor.FS950.ViewModels
    {
        public class SystemAlarm : INotifyPropertyChanged
        {
            /// <summary>
            /// Backing fields for the boolean action properties. Each keeps the last value written
            /// through its setter and is never re-read from SystemAlarmInfo, so assigning a new
            /// record leaves them as they were.
            /// </summary>
            private bool _sendSMSFromLogger;
            private bool _sendEmailFromLogger;
            private bool _sendEmailFromServer;
            private bool _triggerSampler;
            private bool _logInAlarmLog;
            private bool _switchToSecondaryLogInterval;
            private bool _switchToSecondaryCallInterval;
            private bool _activateInternalRelay1;
            private bool _activateInternalRelay2;
            private bool _activateIO9000Relay1;
            private bool _activateIO9000Relay2;
            private bool _activateIO9000Relay3;
            private bool _activateIO9000Relay4;
            private bool _activateInternalDigitalOutput1;
            private bool _activateInternalDigitalOutput2;
            private bool _activateIo9000DigitalOutput1;
            private bool _activateIo9000DigitalOutput2;
            private bool _activateIo9000DigitalOutput3;
            private bool _activateIo9000DigitalOutput4;

            /// <summary>
            /// The record whose AlarmAction flags the setters edit in place. It stays null until
            /// SystemAlarmInfo is assigned.
            /// </summary>
            private Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm _systemAlarmInfo;
            /// <summary>
            /// Modification state. In the code shown it changes only through the private
            /// ProgramSettingsModifiedFlags setter.
            /// </summary>
            private SettingsModifiedType _programSettingsModifiedFlags;

            #region Constructor
            /// <summary>
            /// Owner must be non-null before any action setter or the selector setter runs, because
            /// each of them calls Owner.UpdateSystemAlarms. The constructor does not check it.
            /// </summary>
            public SystemAlarm(ProgramAlarmsViewModel owner, string name)
            {
                Owner = owner;
                ChannelName = name;
                // The collection has to exist before UpdateAlarmActionTypeList runs, because that
                // method calls Clear and Add on AlarmActionTypeList directly.
                AlarmActionTypeList = new ObservableCollection<AlarmActionTypeComparable>();
                UpdateAlarmActionTypeList();
            }
            #endregion

            #region Properties
            public ProgramAlarmsViewModel Owner { get; set; }
            public string ChannelName { get; set; }
            /// <summary>
            /// Returns ChannelName itself, so the short and full names are always identical.
            /// </summary>
            public string ChannelShortName
            {
                get
                {
                    return ChannelName;
                }
            }
            /// <summary>
            /// Plain auto-property. Changing it raises no PropertyChanged and does not touch
            /// ProgramSettingsModifiedFlags.
            /// </summary>
            public bool IsEnabled { get; set; }
            /// <summary>
            /// Setting true ORs SMSFromLogger into AlarmAction; setting false clears only that bit.
            /// For example, with AlarmAction holding LogInAlarmLog, setting true gives
            /// LogInAlarmLog | SMSFromLogger, and setting false afterwards returns it to
            /// LogInAlarmLog. The setter runs in full even when the value is unchanged, so
            /// re-assigning the same value still calls the owner and marks the settings
            /// destructively modified.
            /// </summary>
            public bool SendSMSFromLogger
            {
                get
                {
                    return _sendSMSFromLogger;
                }
                set
                {
                    _sendSMSFromLogger = value;
                    if (value)
                    {
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction | Modbus.Garlavia.FS950.Enumerations.AlarmActionType.SMSFromLogger;
                    }
                    else if (_systemAlarmInfo.AlarmAction.HasFlag(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.SMSFromLogger))
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction & ~Modbus.Garlavia.FS950.Enumerations.AlarmActionType.SMSFromLogger;

                    // The owner is called only after AlarmAction already holds the updated bit,
                    // and before this object's own PropertyChanged is raised.
                    Owner.UpdateSystemAlarms();

                    OnPropertyChanged("SendSMSFromLogger");
                    // The |= reads the current flags and writes them back with DestructiveModified
                    // added. The private setter ignores the write once that bit is present, so
                    // repeated edits raise ProgramSettingsModifiedFlags only once until the flags
                    // are reset to NothingModified.
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
                }
            }

            /// <summary>
            /// Uses the EmailFromLogger bit. It is independent of the SMS bit, so an alarm can have
            /// both actions set at the same time.
            /// </summary>
            public bool SendEmailFromLogger
            {
                get
                {
                    return _sendEmailFromLogger;
                }
                set
                {
                    _sendEmailFromLogger = value;
                    if (value)
                    {
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction | Modbus.Garlavia.FS950.Enumerations.AlarmActionType.EmailFromLogger;
                    }
                    else if (_systemAlarmInfo.AlarmAction.HasFlag(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.EmailFromLogger))
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction & ~Modbus.Garlavia.FS950.Enumerations.AlarmActionType.EmailFromLogger;

                    Owner.UpdateSystemAlarms();

                    OnPropertyChanged("SendEmailFromLogger");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
                }
            }

            /// <summary>
            /// Toggles the TriggerSampler bit. SelectedAlarmActionType compares against the whole
            /// AlarmAction value, so turning this on while another bit is already set leaves the
            /// selector with no matching entry.
            /// </summary>
            public bool TriggerSampler
            {
                get
                {
                    return _triggerSampler;
                }
                set
                {
                    _triggerSampler = value;
                    if (value)
                    {
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction | Modbus.Garlavia.FS950.Enumerations.AlarmActionType.TriggerSampler;
                    }
                    else if (_systemAlarmInfo.AlarmAction.HasFlag(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.TriggerSampler))
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction & ~Modbus.Garlavia.FS950.Enumerations.AlarmActionType.TriggerSampler;

                    Owner.UpdateSystemAlarms();

                    OnPropertyChanged("TriggerSampler");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
                }
            }

            /// <summary>
            /// The HasFlag test in the false branch only skips a write that would change nothing:
            /// ANDing with the complement of a bit that is not set leaves AlarmAction equal to what
            /// it was.
            /// </summary>
            public bool LogInAlarmLog
            {
                get
                {
                    return _logInAlarmLog;
                }
                set
                {
                    _logInAlarmLog = value;
                    if (value)
                    {
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction | Modbus.Garlavia.FS950.Enumerations.AlarmActionType.LogInAlarmLog;
                    }
                    else if (_systemAlarmInfo.AlarmAction.HasFlag(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.LogInAlarmLog))
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction & ~Modbus.Garlavia.FS950.Enumerations.AlarmActionType.LogInAlarmLog;

                    Owner.UpdateSystemAlarms();

                    OnPropertyChanged("LogInAlarmLog");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
                }
            }

            /// <summary>
            /// Drives the SwitchToSecondaryLogInterval bit. This action is also offered in
            /// AlarmActionTypeList, but choosing it there replaces AlarmAction as a whole, while
            /// this setter adds or removes just the one bit.
            /// </summary>
            public bool SwitchToSecondaryLogInterval
            {
                get
                {
                    return _switchToSecondaryLogInterval;
                }
                set
                {
                    _switchToSecondaryLogInterval = value;
                    if (value)
                    {
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction | Modbus.Garlavia.FS950.Enumerations.AlarmActionType.SwitchToSecondaryLogInterval;
                    }
                    else if (_systemAlarmInfo.AlarmAction.HasFlag(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.SwitchToSecondaryLogInterval))
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction & ~Modbus.Garlavia.FS950.Enumerations.AlarmActionType.SwitchToSecondaryLogInterval;

                    Owner.UpdateSystemAlarms();

                    OnPropertyChanged("SwitchToSecondaryLogInterval");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
                }
            }

            /// <summary>
            /// SwitchToSecondaryCallInterval, like SMSFromLogger and EmailFromLogger, has no entry
            /// in AlarmActionTypeList. It can be set here but not through SelectedAlarmActionType.
            /// </summary>
            public bool SwitchToSecondaryCallInterval
            {
                get
                {
                    return _switchToSecondaryCallInterval;
                }
                set
                {
                    _switchToSecondaryCallInterval = value;
                    if (value)
                    {
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction | Modbus.Garlavia.FS950.Enumerations.AlarmActionType.SwitchToSecondaryCallInterval;
                    }
                    else if (_systemAlarmInfo.AlarmAction.HasFlag(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.SwitchToSecondaryCallInterval))
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction & ~Modbus.Garlavia.FS950.Enumerations.AlarmActionType.SwitchToSecondaryCallInterval;

                    Owner.UpdateSystemAlarms();

                    OnPropertyChanged("SwitchToSecondaryCallInterval");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
                }
            }

            /// <summary>
            /// Internal relays 1 and 2 each drive their own bit, so both can be active for the same
            /// alarm.
            /// </summary>
            public bool ActivateInternalRelay1
            {
                get
                {
                    return _activateInternalRelay1;
                }
                set
                {
                    _activateInternalRelay1 = value;
                    if (value)
                    {
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction | Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateInternalRelay1;
                    }
                    else if (_systemAlarmInfo.AlarmAction.HasFlag(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateInternalRelay1))
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction & ~Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateInternalRelay1;

                    Owner.UpdateSystemAlarms();

                    OnPropertyChanged("ActivateInternalRelay1");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
                }
            }

            public bool ActivateInternalRelay2
            {
                get
                {
                    return _activateInternalRelay2;
                }
                set
                {
                    _activateInternalRelay2 = value;
                    if (value)
                    {
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction | Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateInternalRelay2;
                    }
                    else if (_systemAlarmInfo.AlarmAction.HasFlag(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateInternalRelay2))
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction & ~Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateInternalRelay2;

                    Owner.UpdateSystemAlarms();

                    OnPropertyChanged("ActivateInternalRelay2");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
                }
            }

            /// <summary>
            /// The four IO9000 relay properties each map to exactly one of the ActivateIO9000Relay1
            /// to ActivateIO9000Relay4 bits, in matching order.
            /// </summary>
            public bool ActivateIO9000Relay1
            {
                get
                {
                    return _activateIO9000Relay1;
                }
                set
                {
                    _activateIO9000Relay1 = value;
                    if (value)
                    {
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction | Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000Relay1;
                    }
                    else if (_systemAlarmInfo.AlarmAction.HasFlag(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000Relay1))
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction & ~Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000Relay1;

                    Owner.UpdateSystemAlarms();

                    OnPropertyChanged("ActivateIO9000Relay1");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
                }
            }

            public bool ActivateIO9000Relay2
            {
                get
                {
                    return _activateIO9000Relay2;
                }
                set
                {
                    _activateIO9000Relay2 = value;
                    if (value)
                    {
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction | Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000Relay2;
                    }
                    else if (_systemAlarmInfo.AlarmAction.HasFlag(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000Relay2))
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction & ~Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000Relay2;

                    Owner.UpdateSystemAlarms();

                    OnPropertyChanged("ActivateIO9000Relay2");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
                }
            }

            public bool ActivateIO9000Relay3
            {
                get
                {
                    return _activateIO9000Relay3;
                }
                set
                {
                    _activateIO9000Relay3 = value;
                    if (value)
                    {
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction | Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000Relay3;
                    }
                    else if (_systemAlarmInfo.AlarmAction.HasFlag(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000Relay3))
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction & ~Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000Relay3;

                    Owner.UpdateSystemAlarms();

                    OnPropertyChanged("ActivateIO9000Relay3");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
                }
            }

            public bool ActivateIO9000Relay4
            {
                get
                {
                    return _activateIO9000Relay4;
                }
                set
                {
                    _activateIO9000Relay4 = value;
                    if (value)
                    {
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction | Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000Relay4;
                    }
                    else if (_systemAlarmInfo.AlarmAction.HasFlag(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000Relay4))
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction & ~Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000Relay4;

                    Owner.UpdateSystemAlarms();

                    OnPropertyChanged("ActivateIO9000Relay4");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
                }
            }


            /// <summary>
            /// The property name spells out DigitalOutput while the flag it drives is
            /// ActivateInternalDO1. The name passed to OnPropertyChanged follows the property name,
            /// which is what bindings must use.
            /// </summary>
            public bool ActivateInternalDigitalOutput1
            {
                get
                {
                    return _activateInternalDigitalOutput1;
                }
                set
                {
                    _activateInternalDigitalOutput1 = value;
                    if (value)
                    {
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction | Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateInternalDO1;
                    }
                    else if (_systemAlarmInfo.AlarmAction.HasFlag(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateInternalDO1))
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction & ~Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateInternalDO1;

                    Owner.UpdateSystemAlarms();

                    OnPropertyChanged("ActivateInternalDigitalOutput1");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
                }
            }

            public bool ActivateInternalDigitalOutput2
            {
                get
                {
                    return _activateInternalDigitalOutput2;
                }
                set
                {
                    _activateInternalDigitalOutput2 = value;
                    if (value)
                    {
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction | Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateInternalDO2;
                    }
                    else if (_systemAlarmInfo.AlarmAction.HasFlag(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateInternalDO2))
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction & ~Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateInternalDO2;

                    Owner.UpdateSystemAlarms();

                    OnPropertyChanged("ActivateInternalDigitalOutput2");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
                }
            }

            /// <summary>
            /// The property uses the casing Io9000 while the flag uses IO9000. The string given to
            /// OnPropertyChanged matches the property name exactly, as binding lookup requires.
            /// </summary>
            public bool ActivateIo9000DigitalOutput1
            {
                get
                {
                    return _activateIo9000DigitalOutput1;
                }
                set
                {
                    _activateIo9000DigitalOutput1 = value;
                    if (value)
                    {
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction | Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000DO1;
                    }
                    else if (_systemAlarmInfo.AlarmAction.HasFlag(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000DO1))
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction & ~Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000DO1;

                    Owner.UpdateSystemAlarms();

                    OnPropertyChanged("ActivateIo9000DigitalOutput1");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
                }
            }

            public bool ActivateIo9000DigitalOutput2
            {
                get
                {
                    return _activateIo9000DigitalOutput2;
                }
                set
                {
                    _activateIo9000DigitalOutput2 = value;
                    if (value)
                    {
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction | Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000DO2;
                    }
                    else if (_systemAlarmInfo.AlarmAction.HasFlag(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000DO2))
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction & ~Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000DO2;

                    Owner.UpdateSystemAlarms();

                    OnPropertyChanged("ActivateIo9000DigitalOutput2");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
                }
            }

            public bool ActivateIo9000DigitalOutput3
            {
                get
                {
                    return _activateIo9000DigitalOutput3;
                }
                set
                {
                    _activateIo9000DigitalOutput3 = value;
                    if (value)
                    {
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction | Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000DO3;
                    }
                    else if (_systemAlarmInfo.AlarmAction.HasFlag(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000DO3))
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction & ~Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000DO3;

                    Owner.UpdateSystemAlarms();

                    OnPropertyChanged("ActivateIo9000DigitalOutput3");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
                }
            }

            public bool ActivateIo9000DigitalOutput4
            {
                get
                {
                    return _activateIo9000DigitalOutput4;
                }
                set
                {
                    _activateIo9000DigitalOutput4 = value;
                    if (value)
                    {
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction | Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000DO4;
                    }
                    else if (_systemAlarmInfo.AlarmAction.HasFlag(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000DO4))
                        _systemAlarmInfo.AlarmAction = _systemAlarmInfo.AlarmAction & ~Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000DO4;

                    Owner.UpdateSystemAlarms();

                    OnPropertyChanged("ActivateIo9000DigitalOutput4");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
                }
            }


            /// <summary>
            /// Replacing the record raises a notification only for SystemAlarmInfo.
            /// SelectedAlarmActionType and AlarmActionTypeText are computed from it but get no
            /// notification here, and the boolean backing fields keep their old values. Any
            /// assignment, including the first one after construction, adds DestructiveModified.
            /// </summary>
            public Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm SystemAlarmInfo
            {
                get { return _systemAlarmInfo; }
                set
                {
                    _systemAlarmInfo = value;
                    OnPropertyChanged("SystemAlarmInfo");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
                }
            }

            public SettingsModifiedType ProgramSettingsModifiedFlags
            {
                get
                {
                    return _programSettingsModifiedFlags;
                }
                // Apart from a reset to NothingModified, flags can only be added. A value whose bits
                // are all present already is ignored, so a subset such as NonDestructiveModified
                // alone cannot drop DestructiveModified.
                private set
                {
                    // The reset branch is taken only when at least one of the two modified bits is
                    // currently set. With neither bit set, a NothingModified value falls through
                    // to the subset test below.
                    if (((_programSettingsModifiedFlags & (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified)) != 0)
                        && (value == SettingsModifiedType.NothingModified))
                    {
                        _programSettingsModifiedFlags = value;
                        OnPropertyChanged("ProgramSettingsModifiedFlags");
                        return;
                    }

                    // Subset test. With the flags holding NonDestructiveModified |
                    // DestructiveModified and a value of DestructiveModified, (flags & value)
                    // equals value, so the field stays as it is and no event is raised.
                    if ((_programSettingsModifiedFlags & value) == value)
                    {
                        return;
                    }

                    // A value carrying a new bit replaces the field outright. The callers in this
                    // class use |=, so the value already includes the old bits.
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                }
            }
            #endregion

            #region Events
            public event PropertyChangedEventHandler PropertyChanged;

            [NotifyPropertyChangedInvocator]
            protected virtual void OnPropertyChanged(string propertyName)
            {
                // Copying the delegate to a local first means a handler removed between the null
                // check and the call cannot cause a null invocation.
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            #endregion

            #region Methods
            /// <summary>
            /// Resets three backing fields only. It leaves AlarmAction on SystemAlarmInfo
            /// unchanged, does not call the owner and raises no PropertyChanged, so bound views
            /// keep their old values until they read again.
            /// </summary>
            public void Clear()
            {
                _sendEmailFromLogger = false;
                _sendSMSFromLogger = false;
                _sendEmailFromServer = false;
            }
            #endregion
            #region AlarmAction
            /// <summary>
            /// Replacing the list raises only AlarmActionTypeList. SelectedAlarmActionType is
            /// matched against whichever list is current when it is next read.
            /// </summary>
            public ObservableCollection<AlarmActionTypeComparable> AlarmActionTypeList
            {
                get
                {
                    return _alarmActionTypeList;
                }
                set
                {
                    _alarmActionTypeList = value;
                    OnPropertyChanged("AlarmActionTypeList");
                }
            }

            private ObservableCollection<AlarmActionTypeComparable> _alarmActionTypeList;
            /// <summary>
            /// The action type last returned by the SelectedAlarmActionType getter or written by
            /// its setter. The setter compares the incoming choice with it to skip a selection that
            /// changes nothing.
            /// </summary>
            public Modbus.Garlavia.FS950.Enumerations.AlarmActionType selectedAlarmActionType;

            /// <summary>
            /// The getter looks for the entry whose AlarmActionType equals the whole AlarmAction
            /// value, not one bit of it. A combination of two flags therefore matches no entry and
            /// yields null. A successful match also updates selectedAlarmActionType, so reading the
            /// property has a side effect.
            /// </summary>
            public AlarmActionTypeComparable SelectedAlarmActionType
            {
                get
                {
                    // SingleOrDefault throws if more than one entry matches.
                    // UpdateAlarmActionTypeList adds each action type once.
                    var selected = _systemAlarmInfo == null ? null : AlarmActionTypeList.Where(x => x.AlarmActionType == _systemAlarmInfo.AlarmAction).SingleOrDefault();
                    if (selected == null)
                        return null;
                    selectedAlarmActionType = selected.AlarmActionType;
                    return selected;
                }
                // The incoming value must be non-null, because its AlarmActionType is read before
                // anything else.
                set
                {
                    if (selectedAlarmActionType == value.AlarmActionType)
                        return;
                    selectedAlarmActionType = value.AlarmActionType;
                    // Overwrites the whole AlarmAction with the chosen value. Bits set earlier
                    // through the boolean properties are dropped from SystemAlarmInfo, while their
                    // backing fields keep their old values.
                    SystemAlarmInfo.AlarmAction = selectedAlarmActionType;
                    Owner.UpdateSystemAlarms();
                    OnPropertyChanged("SelectedAlarmActionType");
                    // AlarmActionTypeText is computed from AlarmAction, so its binding needs a
                    // separate notification.
                    OnPropertyChanged("AlarmActionTypeText");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;

                    return;
                }
            }
            /// <summary>
            /// Converts the current AlarmAction to display text on every read. It throws if
            /// SystemAlarmInfo has not been assigned yet.
            /// </summary>
            public string AlarmActionTypeText
            {
                get
                {
                    return AlarmActionTypeConverters.GetAlarmActionType(SystemAlarmInfo.AlarmAction);
                }
            }
            /// <summary>
            /// Rebuilds the fixed list of 15 choices, leaving out SMSFromLogger, EmailFromLogger
            /// and SwitchToSecondaryCallInterval. On the ObservableCollection, Clear and each Add
            /// raise their own collection-change event.
            /// </summary>
            public void UpdateAlarmActionTypeList()
            {
                AlarmActionTypeList.Clear();
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.LogInAlarmLog));
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.SwitchToSecondaryLogInterval));
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.TriggerSampler));
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateInternalRelay1));
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateInternalRelay2));
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateInternalDO1));
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateInternalDO2));
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000Relay1));
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000Relay2));
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000Relay3));
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000Relay4));
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000DO1));
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000DO2));
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000DO3));
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(Modbus.Garlavia.FS950.Enumerations.AlarmActionType.ActivateIO9000DO4));

                // Both notifications come after the rebuild so that bindings re-read the list and
                // match the selection against the newly created entry objects.
                OnPropertyChanged("AlarmActionTypeList");
                OnPropertyChanged("SelectedAlarmActionType");
            }
            #endregion
        }
    }
