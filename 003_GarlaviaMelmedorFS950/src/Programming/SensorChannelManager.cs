/*
 * Holds the editable state of one loggable channel and the collection of its ChannelAlarmManager
 * objects. Setters ignore unchanged values, raise PropertyChanged and record a modified flag: a
 * new channel type or logged state is destructive, intervals and user unit are non-destructive.
 * The channel's flags are OR'd with each alarm's flags on read, and alarm flag changes are
 * re-raised as the channel's own so a listening SensorPortManager hears them. The initial user
 * unit comes from GetPreferredUnits, which consults the service locator's UnitSettings and then
 * ProgrammingData.
 */
namespace Garlavia.Melmedor.FS950.Programming
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using Garlavia.Melmedor.FS950.Converters;
    using Garlavia.Melmedor.FS950.ExtensionMethods;
    using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
    using Garlavia.Melmedor.Infrastructure.Units;
    using Microsoft.Practices.ServiceLocation;
    using Modbus.Garlavia.FS950;
    using Modbus.Garlavia.FS950.Enumerations;
    using Modbus.Garlavia.FS950.ExtensionMethods;

    /// <summary>
    /// One channel that a sensor port (or an analog input) can log: whether it is logged, at which
    /// intervals and in which unit, and its alarms. The owner is the SensorPortManager of the port,
    /// or null for the three analog input channels, which carry their own port numbers 5 to 7.
    /// </summary>
    public class SensorChannelManager : INotifyPropertyChanged, Infrastructure.ValidationRules.IValidateData
    {
        private readonly ProgrammingData _programmingData;
        private SettingsModifiedType _programSettingsModifiedFlags;
        private ChannelType _channelType;
        private bool _isLogged;
        private LoggingIntervalType _primaryInterval = LoggingIntervalType.FifteenMinutes;
        private LoggingIntervalType _secondaryInterval = LoggingIntervalType.FifteenMinutes;
        private UnitType _baseUnit;
        private UnitType _userUnit;
        private IEnumerable<UnitType> _unitList;
        private string _unitTypeName;

        /// <summary>
        /// Fields are assigned directly rather than through setters so construction raises no
        /// events and sets no flags; the unit list, base unit and _programmingData must be in place
        /// before GetPreferredUnits, which reads all three.
        /// </summary>
        public SensorChannelManager(object owner, ChannelType channelType, ProgrammingData programmingData, AnalogInputSettings settings)
        {
            Owner = owner;
            _programmingData = programmingData;
            OriginalChannelType = channelType;
            _channelType = channelType;
            _baseUnit = channelType.GetBaseUnit();
            _unitList = channelType.GetUnitList();
            _userUnit = GetPreferredUnits(true);

            // A port owner supplies its number; the three analog input types get 5, 6 and 7, and
            // any other channel without a port owner keeps PortNumber 0.
            var port = owner as SensorPortManager;
            if (port != null)
            {
                PortNumber = port.PortNumber;
            }
            else if (channelType == ChannelType.AnalogInput0_20Milliamps)
            {
                PortNumber = 5;
            }
            else if (channelType == ChannelType.AnalogInputA0_20Milliamps)
            {
                PortNumber = 6;
            }
            else if (channelType == ChannelType.AnalogInputB0_20Milliamps)
            {
                PortNumber = 7;
            }

            // The collection and its handler are set up before ResetAlarms so every alarm it adds
            // is subscribed to OnAlarmPropertyChanged; only added items are hooked.
            ChannelAlarms = new ObservableCollection<ChannelAlarmManager>();
            ChannelAlarms.CollectionChanged += (sender, args) =>
            {
                if (args.NewItems != null)
                {
                    foreach (ChannelAlarmManager alarm in args.NewItems)
                    {
                        alarm.PropertyChanged += OnAlarmPropertyChanged;
                    }
                }
            };
            ResetAlarms();
            // Clears whatever the alarm construction left set, so a new channel starts unmodified.
            ClearProgramSettingsModifiedFlags();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Properties

        public object Owner { get; private set; }

        public int PortNumber { get; private set; }

        /// <summary>
        /// The channel type the manager was made for. An analog input keeps its 0-20 mA type here
        /// while ChannelType holds the measurement it is set up for.
        /// </summary>
        public ChannelType OriginalChannelType { get; private set; }

        public SensorType SensorType
        {
            get
            {
                var port = Owner as SensorPortManager;
                return port != null ? port.SensorType : SensorType.None;
            }
        }

        public ChannelType ChannelType
        {
            get { return _channelType; }
            set
            {
                // A new type rebuilds UnitList from that type, and ChannelName is raised as well
                // because it is computed from ChannelType; BaseUnit and UserUnit keep their
                // values.
                if (_channelType == value) return;
                _channelType = value;
                UnitList = value.GetUnitList();
                OnPropertyChanged("ChannelType");
                OnPropertyChanged("ChannelName");
                SetModified(SettingsModifiedType.DestructiveModified);
            }
        }

        /// <summary>
        /// The channel's name as the alarms tab names it (ChannelAlarm.ChannelName): the data model's channel of this
        /// port, or of this analog input, for a type the converter maps; GetName for any other.
        /// </summary>
        public string ChannelName
        {
            get
            {
                // The internal analog input in pulse mode is a VolumeCalc channel.
                var mapped = ChannelType == ChannelType.VolumeCalc && OriginalChannelType == ChannelType.InternalAnalogInput;
                // The listed types, and VolumeCalc on the internal analog input, go through
                // ChannelTypeConverters with the port number cast to ChannelSourceType, e.g. Flow
                // on port 2 calls GetChannelType(Flow, source 2, OriginalChannelType); every other
                // type falls back to ChannelType.GetName().
                switch (ChannelType)
                {
                    case ChannelType.Level:
                    case ChannelType.Velocity:
                    case ChannelType.Flow:
                    case ChannelType.Temperature:
                    case ChannelType.pH:
                    case ChannelType.Battery:
                    case ChannelType.PowerSupply:
                    case ChannelType.Rain:
                        mapped = true;
                        break;
                }
                return mapped
                    ? ChannelTypeConverters.GetChannelType(ChannelType, (ChannelSourceType)(byte)PortNumber, OriginalChannelType).GetFullName()
                    : ChannelType.GetName();
            }
        }

        public bool IsLogged
        {
            get { return _isLogged; }
            set
            {
                if (_isLogged == value) return;
                _isLogged = value;
                OnPropertyChanged("IsLogged");
                // Adding or removing a logged channel changes the log layout on the logger.
                SetModified(SettingsModifiedType.DestructiveModified);
            }
        }

        public LoggingIntervalType PrimaryInterval
        {
            get { return _primaryInterval; }
            set
            {
                if (_primaryInterval == value) return;
                _primaryInterval = value;
                OnPropertyChanged("PrimaryInterval");
                SetModified(SettingsModifiedType.NonDestructiveModified);
            }
        }

        public LoggingIntervalType SecondaryInterval
        {
            get { return _secondaryInterval; }
            set
            {
                if (_secondaryInterval == value) return;
                _secondaryInterval = value;
                OnPropertyChanged("SecondaryInterval");
                SetModified(SettingsModifiedType.NonDestructiveModified);
            }
        }

        public UnitType BaseUnit
        {
            get { return _baseUnit; }
            set
            {
                // Unlike UserUnit, changing the base unit does not mark the channel modified.
                if (_baseUnit == value) return;
                _baseUnit = value;
                OnPropertyChanged("BaseUnit");
            }
        }

        public UnitType UserUnit
        {
            get { return _userUnit; }
            set
            {
                if (_userUnit == value) return;
                _userUnit = value;
                OnPropertyChanged("UserUnit");
                SetModified(SettingsModifiedType.NonDestructiveModified);
            }
        }

        public IEnumerable<UnitType> UnitList
        {
            get { return _unitList; }
            set
            {
                // No equality check: assigning a list raises UnitList even when it is the same
                // list.
                _unitList = value;
                OnPropertyChanged("UnitList");
            }
        }

        public string UnitTypeName
        {
            get { return _unitTypeName; }
            set
            {
                if (_unitTypeName == value) return;
                _unitTypeName = value;
                OnPropertyChanged("UnitTypeName");
            }
        }

        public ObservableCollection<ChannelAlarmManager> ChannelAlarms { get; private set; }

        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get
            {
                // The channel's own flags OR'd with each alarm's; e.g. own DestructiveModified and
                // one alarm with NonDestructiveModified read as both.
                var flags = _programSettingsModifiedFlags;
                foreach (var alarm in ChannelAlarms)
                {
                    flags |= alarm.ProgramSettingsModifiedFlags;
                }
                return flags;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The unit the channel shows in: the user's preferred unit for its kind of measurement
        /// when that unit fits the channel, else the unit the program holds for it, else the base
        /// unit.
        /// </summary>
        public UnitType GetPreferredUnits(bool usePreferredUnits)
        {
            // A null UnitList becomes an empty list, so no candidate can match and BaseUnit is
            // returned.
            var units = (UnitList ?? Enumerable.Empty<UnitType>()).ToList();
            if (usePreferredUnits)
            {
                // Needs ServiceLocator.Current to be set up; the constructor calls this with true,
                // so building a channel needs it too.
                var unitSettings = ServiceLocator.Current.GetInstance<UnitSettings>();
                var preferred = new[]
                {
                    unitSettings.PreferredDisplayUnitsForLength, unitSettings.PreferredDisplayUnitsForVelocity,
                    unitSettings.PreferredDisplayUnitsForFlow, unitSettings.PreferredDisplayUnitsForTemperature,
                    unitSettings.PreferredDisplayUnitsForRain, unitSettings.PreferredDisplayUnitsForVolume
                };
                // Preferences are tried in the order length, velocity, flow, temperature, rain,
                // volume, skipping null ones, and the first whose unit type is in the channel's
                // list wins. Example: if the length preference is not in the list but the flow
                // preference is, the flow unit is returned.
                foreach (var unit in preferred.Where(u => u != null))
                {
                    var unitType = MeasurementUnitConverter.GetUnitType(unit.MeasurementUnitType);
                    if (units.Contains(unitType))
                    {
                        return unitType;
                    }
                }
            }

            // Fallback: ProgrammingData's unit for this channel type if the list contains it,
            // otherwise BaseUnit, which is returned whether or not the list contains it.
            var programUnit = _programmingData != null ? _programmingData.GetUserUnit(ChannelType) : UnitType.Undefined;
            return units.Contains(programUnit) ? programUnit : BaseUnit;
        }

        public bool Validate()
        {
            // Valid when every alarm validates; a channel with no alarms is valid.
            return ChannelAlarms.All(a => a.Validate());
        }

        public void ClearProgramSettingsModifiedFlags()
        {
            // Alarms are cleared first, then the channel's own flags; the event is raised even
            // when nothing was set.
            foreach (var alarm in ChannelAlarms)
            {
                alarm.ClearProgramSettingsModifiedFlags();
            }
            _programSettingsModifiedFlags = SettingsModifiedType.NothingModified;
            OnPropertyChanged("ProgramSettingsModifiedFlags");
        }

        /// <summary>
        /// Gives the channel the alarms a new channel has: one disabled alarm per trigger type.
        /// Loading a program fills the one with the stored trigger.
        /// </summary>
        public void ResetAlarms()
        {
            ChannelAlarms.Clear();
            // Enum.GetValues lists one entry per named member, so members sharing a value appear
            // more than once; Distinct leaves one alarm per value, and None gets no alarm.
            foreach (var trigger in Enum.GetValues(typeof(ChannelAlarmTriggerType)).Cast<ChannelAlarmTriggerType>()
                                        .Where(t => t != ChannelAlarmTriggerType.None).Distinct())
            {
                var alarm = new ChannelAlarmManager(this, trigger);
                // The alarm constructor can mark the alarm modified through its trigger setter, so
                // each one is cleared before it is added.
                alarm.ClearProgramSettingsModifiedFlags();
                ChannelAlarms.Add(alarm);
            }
        }

        private void OnAlarmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the modified-flags change is passed up, under the channel's own property name;
            // other alarm properties stay local.
            if (e.PropertyName == "ProgramSettingsModifiedFlags")
            {
                OnPropertyChanged("ProgramSettingsModifiedFlags");
            }
        }

        private void SetModified(SettingsModifiedType flag)
        {
            // Only adds a flag, and raises the event only when the flag was missing; e.g. with
            // DestructiveModified already set, a second ChannelType change raises no flags event.
            if ((_programSettingsModifiedFlags & flag) == flag) return;
            _programSettingsModifiedFlags |= flag;
            OnPropertyChanged("ProgramSettingsModifiedFlags");
        }

        #endregion
    }
}
