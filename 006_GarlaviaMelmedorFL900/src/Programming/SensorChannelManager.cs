/*
 * Holds the editable logging settings of one measurement on a sensor port and reports whether they
 * differ from what was loaded. Port number and sensor type are read live through the owning
 * SensorPortManager, which builds instances, fills them from a program template and then clears
 * their flags. Each instance owns one ChannelAlarmManager per alarm trigger type. When the
 * channel's flags are read, the alarms' modified flags are OR-ed into the channel's own, and their
 * flag events are re-raised as the channel's own so that the port can see them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.RPTemplate;
using eDataParamID = Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID;
using eNBLUnitID = Modbus.Garlavia.NBL.TNBLUnits.eNBLUnitID;
using eSensorTypeID = Modbus.Garlavia.NBL.TNBLSensorTypes.eSensorTypeID;

namespace Garlavia.Melmedor.FL900.Programming
{
    /// <summary>
    /// One measurement of a sensor port that can be logged: whether it is logged, in which unit,
    /// at which intervals, and its alarms (one per trigger type, off until enabled). Changing
    /// whether it is logged marks DestructiveModified, since the logged data no longer fits the
    /// program; unit and interval changes mark NonDestructiveModified.
    /// </summary>
    public class SensorChannelManager : INotifyPropertyChanged
    {
        /// <summary>
        /// Holds this channel's own flags only; the public property ORs in the alarms' flags when
        /// read.
        /// </summary>
        private SettingsModifiedType _programSettingsModifiedFlags;
        private bool _isLogged;
        private eNBLUnitID _userUnit;
        private eLoggingInterval _primaryInterval = eLoggingInterval.eLogDisabled;
        private eLoggingInterval _secondaryInterval = eLoggingInterval.eLogDisabled;

        public SensorChannelManager(SensorPortManager owner, eDataParamID channelType, eNBLUnitID userUnit)
        {
            Owner = owner;
            ChannelType = channelType;
            _userUnit = userUnit;

            // Creates one alarm per value of the trigger type enum, in enum order;
            // SensorPortManager.LoadChannelAlarms later finds them by trigger type.
            ChannelAlarms = Enum.GetValues(typeof(TChannelAlarmSettings.eTriggerType))
                .Cast<TChannelAlarmSettings.eTriggerType>()
                .Select(trigger => new ChannelAlarmManager(this, trigger))
                .ToList();

            foreach (var alarm in ChannelAlarms)
            {
                // Freshly built alarms start with no flags, so a new channel does not read as
                // modified; the handler is attached after the clear, so any event that clear
                // raises is not forwarded.
                alarm.ClearProgramSettingsModifiedFlags();
                alarm.PropertyChanged += OnChannelAlarmPropertyChanged;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means the null check and the call see the same
            // handler list.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public SensorPortManager Owner { get; private set; }

        public int PortNumber
        {
            get { return Owner.PortNumber; }
        }

        public eSensorTypeID SensorType
        {
            get { return Owner.SensorType; }
        }

        public eDataParamID ChannelType { get; private set; }

        public string ChannelName
        {
            // Recomputed on every read from the channel type and the owner's current port number.
            get { return ChannelTypeConverters.GetChannelType(ChannelType, PortNumber).GetFullName(); }
        }

        public eNBLUnitID BaseUnit
        {
            get { return TNBLDataParamTypes.GetBaseUnit(ChannelType); }
        }

        public IEnumerable<eNBLUnitID> UnitList
        {
            get { return TNBLDataParamTypes.GetUnitList(ChannelType); }
        }

        public List<ChannelAlarmManager> ChannelAlarms { get; private set; }

        public bool IsLogged
        {
            get { return _isLogged; }
            set
            {
                if (_isLogged == value) return;
                _isLogged = value;
                // The |= reads the aggregated getter, so any alarm flags are copied into the own
                // field. For example, if an alarm holds NonDestructiveModified, setting IsLogged
                // stores NonDestructiveModified|DestructiveModified here, and clearing the alarm
                // alone will not remove it.
                ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
                OnPropertyChanged("IsLogged");
            }
        }

        public eNBLUnitID UserUnit
        {
            get { return _userUnit; }
            set
            {
                if (_userUnit == value) return;
                _userUnit = value;
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                OnPropertyChanged("UserUnit");
            }
        }

        public eLoggingInterval PrimaryInterval
        {
            get { return _primaryInterval; }
            set
            {
                if (_primaryInterval == value) return;
                _primaryInterval = value;
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                OnPropertyChanged("PrimaryInterval");
            }
        }

        public eLoggingInterval SecondaryInterval
        {
            get { return _secondaryInterval; }
            set
            {
                if (_secondaryInterval == value) return;
                _secondaryInterval = value;
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                OnPropertyChanged("SecondaryInterval");
            }
        }

        /// <summary>
        /// The channel's own flags together with those of its alarms.
        /// </summary>
        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get
            {
                // Starts from the own field and ORs in each alarm's current flags, so a change in
                // any alarm shows here even though the own field is unchanged.
                return ChannelAlarms.Aggregate(_programSettingsModifiedFlags, (flags, alarm) => flags | alarm.ProgramSettingsModifiedFlags);
            }
            private set
            {
                // Compares only the own field, so a change that exists only in an alarm raises no
                // event here; OnChannelAlarmPropertyChanged reports those changes instead.
                if (_programSettingsModifiedFlags == value) return;
                _programSettingsModifiedFlags = value;
                OnPropertyChanged("ProgramSettingsModifiedFlags");
            }
        }

        public bool Validate()
        {
            // Stops at the first alarm that fails to validate.
            return ChannelAlarms.All(alarm => alarm.Validate());
        }

        public void ClearProgramSettingsModifiedFlags()
        {
            // Alarms are cleared before the own field, so when the own field's change event fires,
            // the aggregated getter already reads as cleared.
            foreach (var alarm in ChannelAlarms)
            {
                alarm.ClearProgramSettingsModifiedFlags();
            }

            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        private void OnChannelAlarmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other alarm property changes are dropped, so listeners on the channel see alarm
            // edits only as flag changes.
            if (e.PropertyName == "ProgramSettingsModifiedFlags")
            {
                OnPropertyChanged("ProgramSettingsModifiedFlags");
            }
        }
    }
}
