/*
 * Keeps the editable settings of one logger sensor port, together with a SensorChannelManager for
 * each measurement that port can log. LoadSettings reads a port from a TProgramTemplate. For ports
 * above 0 it first wraps that port's entry of each per-sensor settings array and picks the display
 * units. BuildChannels then creates one channel per measurement the sensor type supports, and
 * fills logging state and alarms from the template's log channels and alarm settings. Modified
 * flags are kept per object and OR-ed upward when read. The port re-raises its children's IsLogged
 * and flag events, so one listener on the port sees changes anywhere beneath it; clearing walks
 * the same tree downward.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.AlarmLog;
using Modbus.Garlavia.NBL.RPTemplate;
using eDataParamID = Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID;
using eNBLUnitID = Modbus.Garlavia.NBL.TNBLUnits.eNBLUnitID;
using eSensorTypeID = Modbus.Garlavia.NBL.TNBLSensorTypes.eSensorTypeID;

namespace Garlavia.Melmedor.FL900.Programming
{
    /// <summary>
    /// One sensor port of the FL900: the sensor type on it, its display units, the settings of
    /// each sensor type it can carry (ports 1 to 4) and the channels it can log. Port 0 is the
    /// logger's own rain input and carries no sensor settings. Changing the sensor type rebuilds
    /// the channels and marks DestructiveModified; an empty property name is then raised so the
    /// programming data rebuilds its channel list.
    /// </summary>
    public class SensorPortManager : INotifyPropertyChanged
    {
        /// <summary>
        /// Holds this port's own flags only; the getter ORs in those of the channels and, once
        /// loaded, the six settings objects.
        /// </summary>
        private SettingsModifiedType _programSettingsModifiedFlags;
        private eSensorTypeID _sensorType;
        private eNBLUnitID _levelUnit;
        private eNBLUnitID _velocityUnit;
        private eNBLUnitID _flowUnit;
        /// <summary>
        /// Port-wide intervals that are copied into every channel on ports above 0; BuildChannels
        /// resets them to disabled and then takes them from the template.
        /// </summary>
        private eLoggingInterval _primaryInterval = eLoggingInterval.eLogDisabled;
        private eLoggingInterval _secondaryInterval = eLoggingInterval.eLogDisabled;

        public SensorPortManager(int portNumber)
        {
            // The settings objects stay null until LoadSettings runs for a port above 0.
            // ProgramSettingsModifiedFlags and SettingsObjects check for that, but Validate and
            // ClearProgramSettingsModifiedFlags call them directly on ports above 0, so
            // LoadSettings must have run first.
            PortNumber = portNumber;
            Channels = new ObservableCollection<SensorChannelManager>();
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

        public int PortNumber { get; private set; }

        public FlowSettings FlowSettings { get; private set; }

        public AV9000Settings AV9000Settings { get; private set; }

        public FloDarSettings FloDarSettings { get; private set; }

        public FloTote3Settings FloTote3Settings { get; private set; }

        public US9000Settings US9000Settings { get; private set; }

        public IM9001Settings IM9001Settings { get; private set; }

        public ObservableCollection<SensorChannelManager> Channels { get; private set; }

        public eSensorTypeID SensorType
        {
            get { return _sensorType; }
            set
            {
                if (_sensorType == value) return;
                _sensorType = value;
                // The |= reads the aggregate, so the current flags of the old channels and
                // settings are folded into the port's own field before those channels are
                // discarded. The rebuild then clears the new channels' flags, which leaves the
                // destructive mark on the port itself.
                ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
                // No template is passed, so every rebuilt channel starts unlogged with fresh
                // alarms, and the port intervals fall back to disabled without raising a change
                // event.
                BuildChannels(null);
                // An empty property name tells listeners that every property may have changed,
                // including Channels and the intervals reset by the rebuild.
                OnPropertyChanged(string.Empty);
            }
        }

        public eNBLUnitID LevelUnit
        {
            get { return _levelUnit; }
            set
            {
                if (_levelUnit == value) return;
                _levelUnit = value;
                // Only the port's stored unit changes; channels already built keep the UserUnit
                // they were given, because GetDisplayUnit is read only in BuildChannels.
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                OnPropertyChanged("LevelUnit");
            }
        }

        public eNBLUnitID VelocityUnit
        {
            get { return _velocityUnit; }
            set
            {
                if (_velocityUnit == value) return;
                _velocityUnit = value;
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                OnPropertyChanged("VelocityUnit");
            }
        }

        public eNBLUnitID FlowUnit
        {
            get { return _flowUnit; }
            set
            {
                if (_flowUnit == value) return;
                _flowUnit = value;
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                OnPropertyChanged("FlowUnit");
            }
        }

        /// <summary>
        /// On ports 1 to 4 every channel logs at the port's intervals, so setting them here sets
        /// them on each channel.
        /// </summary>
        public eLoggingInterval PrimaryInterval
        {
            get { return _primaryInterval; }
            set
            {
                // There is no equality check and no flag on the port itself. Each channel's setter
                // decides whether that channel is modified, and those flag changes reach the
                // port's listeners through OnChildPropertyChanged. The event below is raised on
                // every set.
                _primaryInterval = value;
                foreach (var channel in Channels)
                {
                    channel.PrimaryInterval = value;
                }

                OnPropertyChanged("PrimaryInterval");
            }
        }

        public eLoggingInterval SecondaryInterval
        {
            get { return _secondaryInterval; }
            set
            {
                // Works like PrimaryInterval; the setter does not check the port number, so on
                // port 0 it also sets the rain channel.
                _secondaryInterval = value;
                foreach (var channel in Channels)
                {
                    channel.SecondaryInterval = value;
                }

                OnPropertyChanged("SecondaryInterval");
            }
        }

        /// <summary>
        /// The port's own flags together with those of its settings and channels.
        /// </summary>
        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get
            {
                // Each channel's flags already include those of its alarms.
                var flags = _programSettingsModifiedFlags;
                foreach (var channel in Channels)
                {
                    flags |= channel.ProgramSettingsModifiedFlags;
                }

                // Port 0 never creates settings objects, and before LoadSettings they are all
                // null. Only FlowSettings is tested because LoadSettings creates all six together.
                if (PortNumber > 0 && FlowSettings != null)
                {
                    flags |= FlowSettings.ProgramSettingsModifiedFlags | AV9000Settings.ProgramSettingsModifiedFlags |
                             FloDarSettings.ProgramSettingsModifiedFlags | FloTote3Settings.ProgramSettingsModifiedFlags |
                             US9000Settings.ProgramSettingsModifiedFlags | IM9001Settings.ProgramSettingsModifiedFlags;
                }

                return flags;
            }
            private set
            {
                // Compares only the own field, so a change that exists only in a child raises no
                // event here; the children's flag events are forwarded instead.
                if (_programSettingsModifiedFlags == value) return;
                _programSettingsModifiedFlags = value;
                OnPropertyChanged("ProgramSettingsModifiedFlags");
            }
        }

        /// <summary>
        /// Reads the port from the program template: the settings of each sensor type, the units
        /// (the user's preferred units, or those stored in the template) and the channels, marked
        /// logged where a log channel of the template takes them, with their alarms.
        /// </summary>
        public void LoadSettings(int portNumber, eSensorTypeID sensorType, TProgramTemplate programTemplate, bool usePreferredUnits)
        {
            // Writing the fields directly means loading neither marks the port modified nor
            // triggers the SensorType setter's rebuild; BuildChannels is called below with the
            // template instead. Any flags set through property setters during loading are left in
            // place by this method.
            PortNumber = portNumber;
            _sensorType = sensorType;

            if (portNumber > 0)
            {
                // The template's settings arrays start at element 0 for port 1, so port 3 reads
                // element 2.
                var index = portNumber - 1;
                // Unhooks the old settings objects before replacing them, so a discarded object no
                // longer forwards events here; on the first load all are null and nothing is
                // unhooked.
                foreach (var settings in SettingsObjects)
                {
                    settings.PropertyChanged -= OnChildPropertyChanged;
                }

                FlowSettings = new FlowSettings(programTemplate.FlowSettings[index]);
                AV9000Settings = new AV9000Settings(programTemplate.AV9000Settings[index]);
                FloDarSettings = new FloDarSettings(programTemplate.FloDarSettings[index]);
                FloTote3Settings = new FloTote3Settings(programTemplate.FloTote3Settings[index]);
                US9000Settings = new US9000Settings(programTemplate.US9000Settings[index]);
                IM9001Settings = new IM9001Settings(programTemplate.IM9001Settings[index]);

                foreach (var settings in SettingsObjects)
                {
                    settings.PropertyChanged += OnChildPropertyChanged;
                }

                if (usePreferredUnits)
                {
                    // Goes through the property setters, so any unit that differs from the current
                    // one marks the port NonDestructiveModified; the else branch writes the fields
                    // directly and marks nothing.
                    SetDisplayUnitsToPreferredUnits();
                }
                else
                {
                    var preferences = GetUnitPreferences(programTemplate);
                    _levelUnit = preferences.LevelUnitId;
                    _velocityUnit = preferences.VelocityUnitId;
                    _flowUnit = preferences.FlowUnitId;
                }
            }

            // Runs after the units are set because GetDisplayUnit reads them for each new channel;
            // on port 0 only the rain channel is built.
            BuildChannels(programTemplate);
            // An empty name stands for all properties, since the settings, units and channels may
            // all be new.
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Sets the level, velocity and flow units to their base units, the first of their unit lists: the user's
        /// preferred display units (inches, ft/s, gpm) have no logger code (MeasurementUnitConverter gives kNBL_UnitIDerror).
        /// </summary>
        public void SetDisplayUnitsToPreferredUnits()
        {
            // Each setter marks NonDestructiveModified only when the value differs from the
            // current one.
            LevelUnit = TNBLDataParamTypes.GetBaseUnit(eDataParamID.dptLevel);
            VelocityUnit = TNBLDataParamTypes.GetBaseUnit(eDataParamID.dptVelocity);
            FlowUnit = TNBLDataParamTypes.GetBaseUnit(eDataParamID.dptFlow);
        }

        /// <summary>
        /// Writes the values the settings hold locally back to the program template.
        /// </summary>
        public void ValueTypeDataToSource()
        {
            // FlowSettings is null on port 0 and before LoadSettings; it is the only settings
            // object asked to write back here.
            if (FlowSettings != null)
            {
                FlowSettings.ValueTypeDataToSource();
            }
        }

        /// <summary>
        /// Checks the settings of the sensor type on the port, its flow settings and its channels.
        /// </summary>
        public bool Validate()
        {
            // Channels, and through them their alarms, are checked before any port settings; a
            // failing channel returns false without looking at the settings.
            if (!Channels.All(channel => channel.Validate()))
            {
                return false;
            }

            // Port 0 has no settings objects, so channel validation alone decides the result.
            if (PortNumber == 0)
            {
                return true;
            }

            // The FloDar, FloTote3, AV9000 and US9000 sensors need both their own settings and the
            // flow settings to pass; the RS232 pressure sensor checks only IM9001Settings; any
            // other sensor type passes.
            switch (SensorType)
            {
                case eSensorTypeID.eSensorTypeFloDar:
                    return FloDarSettings.Validate() && FlowSettings.Validate();
                case eSensorTypeID.eSensorTypeFloTote3:
                    return FloTote3Settings.Validate() && FlowSettings.Validate();
                case eSensorTypeID.eSensorTypeAV9000:
                    return AV9000Settings.Validate() && FlowSettings.Validate();
                case eSensorTypeID.eSensorTypeUS9000:
                    return US9000Settings.Validate() && FlowSettings.Validate();
                case eSensorTypeID.eSensorTypeRS232PressureMantaroy:
                    return IM9001Settings.Validate();
                default:
                    return true;
            }
        }

        public void ClearProgramSettingsModifiedFlags()
        {
            // Each channel also clears its own alarms.
            foreach (var channel in Channels)
            {
                channel.ClearProgramSettingsModifiedFlags();
            }

            // On ports above 0 the six settings objects are called without a null check, so this
            // port must have been loaded first.
            if (PortNumber > 0)
            {
                FlowSettings.ClearProgramSettingsModifiedFlags();
                AV9000Settings.ClearProgramSettingsModifiedFlags();
                FloDarSettings.ClearProgramSettingsModifiedFlags();
                FloTote3Settings.ClearProgramSettingsModifiedFlags();
                US9000Settings.ClearProgramSettingsModifiedFlags();
                IM9001Settings.ClearProgramSettingsModifiedFlags();
            }

            // Reset last, after every child has been cleared, so the aggregate is already empty
            // when the own field's change event fires.
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        private IEnumerable<INotifyPropertyChanged> SettingsObjects
        {
            get
            {
                // Null entries are dropped so that the subscribe and unsubscribe loops can run
                // before the first load.
                return new INotifyPropertyChanged[] { FlowSettings, AV9000Settings, FloDarSettings, FloTote3Settings, US9000Settings, IM9001Settings }
                    .Where(settings => settings != null);
            }
        }

        private PortUnitPreferences GetUnitPreferences(TProgramTemplate programTemplate)
        {
            // Only ports 1 to 3 are matched; any other number, 4 included, uses the port 4
            // preferences. LoadSettings calls this only for ports above 0.
            switch (PortNumber)
            {
                case 1:
                    return programTemplate.UnitPreferences.Port1UnitPreferences;
                case 2:
                    return programTemplate.UnitPreferences.Port2UnitPreferences;
                case 3:
                    return programTemplate.UnitPreferences.Port3UnitPreferences;
                default:
                    return programTemplate.UnitPreferences.Port4UnitPreferences;
            }
        }

        /// <summary>
        /// The measurements each sensor type gives: the rain input on port 0, level, velocity and
        /// flow for the area-velocity sensors, level and flow for the level-only sensors.
        /// </summary>
        private IEnumerable<eDataParamID> SupportedChannelTypes
        {
            get
            {
                // Port 0 always gives the rain bucket channel, whatever SensorType holds.
                if (PortNumber == 0)
                {
                    return new[] { eDataParamID.dptRainAccumBucket };
                }

                switch (SensorType)
                {
                    case eSensorTypeID.eSensorTypeFloDar:
                    case eSensorTypeID.eSensorTypeFloTote3:
                    case eSensorTypeID.eSensorTypeAV9000:
                        return new[] { eDataParamID.dptLevel, eDataParamID.dptVelocity, eDataParamID.dptFlow };
                    case eSensorTypeID.eSensorTypeUS9000:
                    case eSensorTypeID.eSensorTypeRS232PressureMantaroy:
                        return new[] { eDataParamID.dptLevel, eDataParamID.dptFlow };
                    default:
                        // Other sensor types get no channels, so the port has nothing it can log.
                        return new eDataParamID[0];
                }
            }
        }

        private eNBLUnitID GetDisplayUnit(eDataParamID channelType)
        {
            // Level, velocity and flow use the port's display units; the rain channel and any
            // other type use the base unit of that measurement.
            switch (channelType)
            {
                case eDataParamID.dptLevel:
                    return LevelUnit;
                case eDataParamID.dptVelocity:
                    return VelocityUnit;
                case eDataParamID.dptFlow:
                    return FlowUnit;
                default:
                    return TNBLDataParamTypes.GetBaseUnit(channelType);
            }
        }

        /// <summary>
        /// Builds the channels of the sensor type on the port. With a template, a channel is
        /// logged where one of the template's log channels takes it from this port; its unit,
        /// intervals and the enabled alarms that point at that log channel are read from there.
        /// </summary>
        private void BuildChannels(TProgramTemplate programTemplate)
        {
            // Unhooks the old channels so that discarded ones stop forwarding events.
            foreach (var channel in Channels)
            {
                channel.PropertyChanged -= OnChildPropertyChanged;
            }

            Channels.Clear();
            // Reset without raising events; the template pass below may set them again.
            _primaryInterval = eLoggingInterval.eLogDisabled;
            _secondaryInterval = eLoggingInterval.eLogDisabled;

            // A null template, as passed by the SensorType setter, means no log channels, so
            // nothing is marked logged and no alarms are loaded.
            var logChannels = programTemplate == null ? new List<TLogChannel>() : programTemplate.LogChannels.ToList();
            foreach (var channelType in SupportedChannelTypes)
            {
                // Built with the port's current display unit, which the template's unit replaces
                // if the channel turns out to be logged.
                var channel = new SensorChannelManager(this, channelType, GetDisplayUnit(channelType));

                // Only the first log channel counts, and it must match this port (DataSource cast
                // to int), the sensor type and the measurement. Entries whose primary interval is
                // disabled are skipped even if everything else matches. The index found is what
                // the template's alarm settings refer to as MeasurementSource.
                var logIndex = logChannels.FindIndex(lc => (int)lc.DataSource == PortNumber && lc.SensorType == SensorType &&
                                                           lc.ParameterType == channelType && lc.PrimaryInterval != eLoggingInterval.eLogDisabled);
                if (logIndex >= 0)
                {
                    var logChannel = logChannels[logIndex];
                    // These setters mark the channel modified, but the events go nowhere because
                    // the port's handler is attached later; the clear below removes the marks.
                    channel.IsLogged = true;
                    channel.UserUnit = logChannel.Unit;
                    channel.PrimaryInterval = logChannel.PrimaryInterval;
                    channel.SecondaryInterval = logChannel.SecondaryInterval;
                    // Every matched channel overwrites the port intervals, so the last match in
                    // SupportedChannelTypes order wins. If level logs at one interval and flow at
                    // another, the port keeps flow's.
                    _primaryInterval = logChannel.PrimaryInterval;
                    _secondaryInterval = logChannel.SecondaryInterval;
                    // The number of log channels is passed as the count of alarm settings to scan.
                    LoadChannelAlarms(channel, programTemplate, logIndex, logChannels.Count);
                }

                // Cleared so that a freshly loaded channel reads as unmodified; subscribing
                // afterwards keeps all loading events from reaching the port's listeners.
                channel.ClearProgramSettingsModifiedFlags();
                channel.PropertyChanged += OnChildPropertyChanged;
                Channels.Add(channel);
            }

            // Channels of ports 1 to 4 all log at the port's intervals.
            if (PortNumber > 0)
            {
                // Unlogged channels also receive the port's intervals. Flags are cleared again
                // because these sets mark NonDestructiveModified whenever the value differs. On
                // port 0 the rain channel keeps the intervals from its own log channel.
                foreach (var channel in Channels)
                {
                    channel.PrimaryInterval = _primaryInterval;
                    channel.SecondaryInterval = _secondaryInterval;
                    channel.ClearProgramSettingsModifiedFlags();
                }
            }
        }

        private static void LoadChannelAlarms(SensorChannelManager channel, TProgramTemplate programTemplate, int logIndex, int alarmCount)
        {
            // Scans alarm settings 0 to alarmCount minus 1, keeping only those that are enabled
            // and whose MeasurementSource equals the log channel's index.
            for (var index = 0; index < alarmCount; index++)
            {
                var alarmSettings = programTemplate.GetChannelAlarmSettings(index);
                if (!alarmSettings.Enabled || (int)alarmSettings.MeasurementSource != logIndex)
                {
                    continue;
                }

                // Settings whose trigger type has no alarm on the channel are skipped. If two
                // settings share a trigger type, the later one overwrites the earlier.
                var alarm = channel.ChannelAlarms.FirstOrDefault(a => a.TriggerType == alarmSettings.TriggerType);
                if (alarm == null)
                {
                    continue;
                }

                // The action list is materialized once so that each Contains call checks the same
                // list; each flag is true only if its action appears in the settings.
                var actions = alarmSettings.GetAlarmActions().ToList();
                alarm.IsEnabled = true;
                alarm.TriggerValue = alarmSettings.TriggerValue;
                alarm.Deadband = alarmSettings.Deadband;
                alarm.TimePeriodMinutes = (byte)alarmSettings.TimePeriodMinutes;
                alarm.SendSMSFromLogger = actions.Contains(TAlarmLogRec.eAlarmAction.SendSMSFromLogger);
                alarm.SendEmailFromLogger = actions.Contains(TAlarmLogRec.eAlarmAction.SendEmailFromLogger);
                alarm.TriggerSampler = actions.Contains(TAlarmLogRec.eAlarmAction.TriggerSampler);
                alarm.SwitchToSecondaryLogInterval = actions.Contains(TAlarmLogRec.eAlarmAction.SwitchToSecondLogInterval);
                alarm.SwitchToSecondaryCallInterval = actions.Contains(TAlarmLogRec.eAlarmAction.SwitchToSecondCallInterval);
                alarm.SendSMSFromServer = actions.Contains(TAlarmLogRec.eAlarmAction.SendSMSFromServer);
                alarm.SendEmailFromServer = actions.Contains(TAlarmLogRec.eAlarmAction.SendEmailFromServer);
            }
        }

        private void OnChildPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these names are forwarded from channels and settings objects; children's unit
            // and interval changes reach the port's listeners only as flag changes.
            switch (e.PropertyName)
            {
                case "IsLogged":
                case "ProgramSettingsModifiedFlags":
                    OnPropertyChanged(e.PropertyName);
                    break;
            }
        }
    }
}
