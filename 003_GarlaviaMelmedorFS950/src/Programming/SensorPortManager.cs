/*
 * Models one port of the program being edited, from its sensor type down to its channels and
 * sensor settings wrappers. The sensor type selects, through the static SensorChannels table,
 * which SensorChannelManager objects are built, and the port subscribes to each channel and each
 * wrapper so their modified-flag changes are re-raised as its own. Modified flags are computed on
 * read by OR-ing the port's own flags with those of every channel and wrapper. The wrappers are
 * created only by LoadSettings for a port above 0; while FlowSettings is null, the wrapper-related
 * members skip their work.
 */
namespace Garlavia.Melmedor.FS950.Programming
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using Garlavia.Melmedor.FS950.Exceptions;
    using Garlavia.Melmedor.Infrastructure.ValidationRules;
    using Modbus.Garlavia.FS950.Enumerations;
    using Properties = Garlavia.Melmedor.Infrastructure.Properties;

    /// <summary>
    /// One sensor port of the program: the sensor on it, the channels it can log and the settings
    /// of that sensor. Port 0 is the logger itself and has no sensor settings; ports 1 to 4 wrap the
    /// program's sensor settings at index port - 1. LoadSettings rebuilds everything from the
    /// program, because loading a program replaces the settings objects.
    /// </summary>
    public class SensorPortManager : INotifyPropertyChanged, IValidateData, IValidateDataWithErrorMessages
    {
        /// <summary>
        /// The spellings under which the logger and the program name each kind of sensor.
        /// </summary>
        private static readonly SensorType[] InternalSensors = { SensorType.SINGLE_AI_MODULE };
        /// <summary>
        /// The array that contains the sensor type also picks the wrapper ActiveSettings validates,
        /// and the first SensorChannels entry whose array contains it picks the channels; a type in
        /// no array gets no channels.
        /// </summary>
        private static readonly SensorType[] AreaVelocitySensors = { SensorType.pulse_area_velocity, SensorType.AV9000, SensorType.Av9000, SensorType.Area_Velocity };
        private static readonly SensorType[] FloDarSensors = { SensorType.tri_beam, SensorType.FloDar, SensorType.FloDarPro };
        private static readonly SensorType[] FloToteSensors = { SensorType.flo_tote_3, SensorType.FloTote, SensorType.FloTote3, SensorType.FloTote_ID };
        private static readonly SensorType[] Us9000Sensors = { SensorType.us9000_pulse, SensorType.US9000, SensorType.Us9000, SensorType.US900X };
        private static readonly SensorType[] BubblerSensors = { SensorType.bubbler, SensorType.BL9000, SensorType.Bl900, SensorType.BL900 };
        private static readonly SensorType[] PhSensors = { SensorType.ph_orp, SensorType.pH, SensorType.PH, SensorType.Ph, SensorType.PhOrpAmmonia };

        /// <summary>
        /// The channels each kind of sensor measures.
        /// </summary>
        private static readonly KeyValuePair<SensorType[], ChannelType[]>[] SensorChannels =
        {
            new KeyValuePair<SensorType[], ChannelType[]>(InternalSensors, new[] { ChannelType.Battery, ChannelType.PowerSupply, ChannelType.Temperature, ChannelType.Rain }),
            new KeyValuePair<SensorType[], ChannelType[]>(AreaVelocitySensors, new[] { ChannelType.Level, ChannelType.Velocity, ChannelType.Flow, ChannelType.Temperature }),
            new KeyValuePair<SensorType[], ChannelType[]>(FloDarSensors, new[] { ChannelType.Level, ChannelType.Velocity, ChannelType.Flow, ChannelType.Temperature }),
            new KeyValuePair<SensorType[], ChannelType[]>(FloToteSensors, new[] { ChannelType.Level, ChannelType.Velocity, ChannelType.Flow }),
            new KeyValuePair<SensorType[], ChannelType[]>(Us9000Sensors, new[] { ChannelType.Level, ChannelType.Flow }),
            new KeyValuePair<SensorType[], ChannelType[]>(BubblerSensors, new[] { ChannelType.Level, ChannelType.Flow }),
            new KeyValuePair<SensorType[], ChannelType[]>(PhSensors, new[] { ChannelType.pH, ChannelType.Temperature }),
        };

        /// <summary>
        /// Passed to each channel as its ProgrammingData and used by GetUnit for a channel type the
        /// port has no channel for.
        /// </summary>
        private readonly ProgrammingData _owner;
        private SensorType _sensorType = SensorType.None;
        private SettingsModifiedType _programSettingsModifiedFlags;
        /// <summary>
        /// Port-level intervals handed to each channel BuildChannels creates; LoadSettings
        /// overwrites them from the program's log slots.
        /// </summary>
        private LoggingIntervalType _primaryInterval = LoggingIntervalType.FifteenMinutes;
        private LoggingIntervalType _secondaryInterval = LoggingIntervalType.FifteenMinutes;

        public SensorPortManager(int portNumber, ProgrammingData owner)
        {
            // Channels start empty and no wrappers exist until LoadSettings runs, which may also
            // replace PortNumber.
            PortNumber = portNumber;
            _owner = owner;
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

        #region Properties

        public int PortNumber { get; private set; }

        /// <summary>
        /// Choosing another sensor replaces the port's channels with those of the new sensor.
        /// </summary>
        public SensorType SensorType
        {
            get { return _sensorType; }
            set
            {
                // Changing the sensor discards the current channels with their logging state and
                // alarms and builds new ones; the port is marked destructively modified, and the
                // empty-name event refreshes every binding, including the unit properties that
                // read the channels.
                if (_sensorType == value) return;
                _sensorType = value;
                BuildChannels();
                SetModified(SettingsModifiedType.DestructiveModified);
                OnPropertyChanged("SensorType");
                OnPropertyChanged(string.Empty);
            }
        }

        public ObservableCollection<SensorChannelManager> Channels { get; private set; }

        public FlowSettings FlowSettings { get; private set; }
        public AV9000Settings AV9000Settings { get; private set; }
        public FloDarSettings FloDarSettings { get; private set; }
        public FloTote3Settings FloTote3Settings { get; private set; }
        public US9000Settings US9000Settings { get; private set; }
        public BL9000Settings BL9000Settings { get; private set; }
        public pHSettings pHSettings { get; private set; }

        public UnitType LevelUnit
        {
            get { return GetUnit(ChannelType.Level); }
            set { SetUnit(ChannelType.Level, value, "LevelUnit"); }
        }

        public UnitType VelocityUnit
        {
            get { return GetUnit(ChannelType.Velocity); }
            set { SetUnit(ChannelType.Velocity, value, "VelocityUnit"); }
        }

        public UnitType FlowUnit
        {
            get { return GetUnit(ChannelType.Flow); }
            set { SetUnit(ChannelType.Flow, value, "FlowUnit"); }
        }

        /// <summary>
        /// The logging interval of every channel of the port.
        /// </summary>
        public LoggingIntervalType PrimaryInterval
        {
            get { return _primaryInterval; }
            set
            {
                // No equality check: the value is pushed to every channel each time, and each
                // channel's own setter decides whether it becomes modified; the port's own flags
                // are not touched.
                _primaryInterval = value;
                foreach (var channel in Channels)
                {
                    channel.PrimaryInterval = value;
                }
                OnPropertyChanged("PrimaryInterval");
            }
        }

        public LoggingIntervalType SecondaryInterval
        {
            get { return _secondaryInterval; }
            set
            {
                _secondaryInterval = value;
                foreach (var channel in Channels)
                {
                    channel.SecondaryInterval = value;
                }
                OnPropertyChanged("SecondaryInterval");
            }
        }

        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get
            {
                var flags = _programSettingsModifiedFlags;
                foreach (var channel in Channels)
                {
                    flags |= channel.ProgramSettingsModifiedFlags;
                }
                // All seven wrappers are created together in LoadSettings, so a non-null
                // FlowSettings stands for all of them.
                if (FlowSettings != null)
                {
                    flags |= FlowSettings.ProgramSettingsModifiedFlags | AV9000Settings.ProgramSettingsModifiedFlags |
                             FloDarSettings.ProgramSettingsModifiedFlags | FloTote3Settings.ProgramSettingsModifiedFlags |
                             US9000Settings.ProgramSettingsModifiedFlags | BL9000Settings.ProgramSettingsModifiedFlags |
                             pHSettings.ProgramSettingsModifiedFlags;
                }
                return flags;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the port from the program: the sensor settings of the port, the channels of the
        /// sensor, and for each channel that a log slot of the program names (by this port as its
        /// source and the channel's type as its parameter) its intervals, unit and alarms.
        /// </summary>
        public void LoadSettings(int portNumber, SensorType sensorType, Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings programTemplate, bool usePreferredUnits)
        {
            // Any failure while loading is rethrown as FS950Exception with a localized message, an
            // invariant one and the original exception as inner exception.
            try
            {
                PortNumber = portNumber;
                if (portNumber > 0)
                {
                    // Ports 1 to 4 use the program's settings arrays at index port - 1, e.g. port
                    // 3 uses element 2.
                    var index = portNumber - 1;
                    // Handlers on the previous wrappers are removed before those wrappers are
                    // replaced, so objects from an earlier load no longer raise events into this
                    // port.
                    foreach (var settings in SensorSettings)
                    {
                        settings.PropertyChanged -= OnSettingsPropertyChanged;
                    }
                    FlowSettings = new FlowSettings(programTemplate.FlowSettings[index]);
                    AV9000Settings = new AV9000Settings(programTemplate.Av9000Settings[index]);
                    FloDarSettings = new FloDarSettings(programTemplate.FloDarSettings[index]);
                    FloTote3Settings = new FloTote3Settings(programTemplate.FloTote3Settings[index]);
                    US9000Settings = new US9000Settings(programTemplate.Us9000Settings[index]);
                    BL9000Settings = new BL9000Settings(programTemplate.Bl9000Settings[index]);
                    pHSettings = new pHSettings(programTemplate.PHSensorSettings[index]);
                    foreach (var settings in SensorSettings)
                    {
                        settings.PropertyChanged += OnSettingsPropertyChanged;
                    }
                }

                // Assigned to the field, not the property, so loading does not mark the port
                // destructively modified; BuildChannels still replaces the channels.
                _sensorType = sensorType;
                BuildChannels();

                // The port number doubles as the log slot's source value; a slot belongs to this
                // port when its LogChannelSource equals it.
                var source = (ChannelSourceType)(byte)portNumber;
                for (var slot = 0; slot < programTemplate.LogChannels.Count; ++slot)
                {
                    var logChannel = programTemplate.LogChannels[slot];
                    if (logChannel == null || logChannel.LogChannelSource != source)
                    {
                        continue;
                    }

                    // The first channel of the slot's parameter type takes the slot's settings; a
                    // slot whose type this sensor has no channel for is skipped.
                    var channel = Channels.FirstOrDefault(c => c.ChannelType == logChannel.LogChannelParameter);
                    if (channel == null)
                    {
                        continue;
                    }

                    channel.IsLogged = true;
                    // The chained assignments also update the port's own intervals, so after the
                    // loop they hold those of the last matching slot.
                    channel.PrimaryInterval = _primaryInterval = logChannel.LogChannelPrimaryInterval;
                    channel.SecondaryInterval = _secondaryInterval = logChannel.LogChannelSecondaryInterval;
                    // The stored unit is used only when preferred units are not asked for and the
                    // channel's list contains it; otherwise the channel keeps the unit its
                    // constructor chose.
                    if (!usePreferredUnits && channel.UnitList.Contains(logChannel.Unit))
                    {
                        channel.UserUnit = logChannel.Unit;
                    }

                    // SaveChannels stores the log slot of the channel as the alarm's source.
                    foreach (var alarm in programTemplate.ChannelAlarms.Where(a => a.AlarmSource != LogChannelSourceType.NotInstalled && (int)a.AlarmSource == slot))
                    {
                        // A stored alarm fills the first not-yet-enabled manager of its trigger.
                        // Each filled manager is then enabled, so a second stored alarm with the
                        // same trigger finds none and gets a new manager; e.g. two stored alarms
                        // of one trigger fill the one the channel's constructor made and add one
                        // more.
                        var cam = channel.ChannelAlarms.FirstOrDefault(a => a.TriggerType == alarm.AlarmTriggerType && !a.IsEnabled);
                        if (cam == null)
                        {
                            cam = new ChannelAlarmManager(channel, alarm.AlarmTriggerType);
                            channel.ChannelAlarms.Add(cam);
                        }
                        cam.UserUnit = channel.UserUnit;
                        cam.TriggerValue = alarm.AlarmTriggerValue;
                        cam.Deadband = alarm.AlarmDeadbandValue;
                        // The rate-of-change minutes are narrowed to ushort to fit
                        // TimePeriodMinutes.
                        cam.TimePeriodMinutes = (ushort)alarm.AlarmRateOfChangeMinutes;
                        cam.AlarmActionType = alarm.AlarmActionType;
                        cam.IsEnabled = true;
                    }
                }

                // The setters used while loading mark the channels and alarms modified; clearing
                // afterwards leaves a freshly loaded port unmodified, and the empty-name event
                // refreshes every binding.
                ClearProgramSettingsModifiedFlags();
                OnPropertyChanged(string.Empty);
            }
            catch (Exception ex)
            {
                throw new FS950Exception(string.Format(CultureInfo.CurrentCulture, Properties.Resources.FS950_Programming_SensorPortManager_Error_CouldNotLoadPortSettingsFmt, portNumber),
                                         string.Format(CultureInfo.InvariantCulture, "Could not load the settings of port {0}", portNumber),
                                         ex);
            }
        }

        /// <summary>
        /// Writes the values the wrappers keep apart from the program back into it.
        /// </summary>
        public void ValueTypeDataToSource()
        {
            // Only FlowSettings is written back here; a port without wrappers does nothing.
            if (FlowSettings != null)
            {
                FlowSettings.ValueTypeDataToSource();
            }
        }

        public void SetDisplayUnitsToPreferredUnits()
        {
            // Each channel recomputes its unit from the user's preferences; a channel whose unit
            // changes is marked non-destructively modified.
            foreach (var channel in Channels)
            {
                channel.UserUnit = channel.GetPreferredUnits(true);
            }
            OnPropertyChanged("LevelUnit");
            OnPropertyChanged("VelocityUnit");
            OnPropertyChanged("FlowUnit");
            OnPropertyChanged("UserUnit");
        }

        public bool Validate()
        {
            string errorMessage;
            // Same check as the overload, with the message discarded.
            return Validate(out errorMessage);
        }

        /// <summary>
        /// Checks the channels and the settings of the sensor on the port.
        /// </summary>
        public bool Validate(out string errorMessage)
        {
            errorMessage = string.Empty;
            // Channel checks give only pass or fail and messages come only from the settings
            // checks, so a failing channel alone gives false with an empty message.
            var valid = Channels.All(c => c.Validate());
            foreach (var settings in ActiveSettings)
            {
                string settingsError;
                if (!settings.Validate(out settingsError))
                {
                    valid = false;
                    // Messages are joined by a newline, so two failing wrappers give the first
                    // message, a newline, then the second.
                    errorMessage = errorMessage == string.Empty ? settingsError : errorMessage + "\n" + settingsError;
                }
            }
            return valid;
        }

        public void ClearProgramSettingsModifiedFlags()
        {
            // Channels first, then the seven wrappers when present, then the port's own flags; the
            // event is raised even if nothing was set.
            foreach (var channel in Channels)
            {
                channel.ClearProgramSettingsModifiedFlags();
            }
            if (FlowSettings != null)
            {
                FlowSettings.ClearProgramSettingsModifiedFlags();
                AV9000Settings.ClearProgramSettingsModifiedFlags();
                FloDarSettings.ClearProgramSettingsModifiedFlags();
                FloTote3Settings.ClearProgramSettingsModifiedFlags();
                US9000Settings.ClearProgramSettingsModifiedFlags();
                BL9000Settings.ClearProgramSettingsModifiedFlags();
                pHSettings.ClearProgramSettingsModifiedFlags();
            }
            _programSettingsModifiedFlags = SettingsModifiedType.NothingModified;
            OnPropertyChanged("ProgramSettingsModifiedFlags");
        }

        /// <summary>
        /// Every sensor settings object of the port; none for port 0.
        /// </summary>
        private IEnumerable<INotifyPropertyChanged> SensorSettings
        {
            get
            {
                // Empty before the first load, so the subscribe and unsubscribe loops in
                // LoadSettings do nothing then.
                if (FlowSettings == null)
                {
                    return Enumerable.Empty<INotifyPropertyChanged>();
                }
                return new INotifyPropertyChanged[] { FlowSettings, AV9000Settings, FloDarSettings, FloTote3Settings, US9000Settings, BL9000Settings, pHSettings };
            }
        }

        /// <summary>
        /// The settings that belong to the sensor on the port.
        /// </summary>
        private IEnumerable<IValidateDataWithErrorMessages> ActiveSettings
        {
            get
            {
                if (FlowSettings == null)
                {
                    yield break;
                }
                // Example: a FloDar type yields FloDarSettings and then FlowSettings, as each of
                // the five branches before pH ends with FlowSettings; a pH type yields only
                // pHSettings, and the internal module or any unlisted type yields nothing.
                if (AreaVelocitySensors.Contains(SensorType))
                {
                    yield return AV9000Settings;
                }
                else if (FloDarSensors.Contains(SensorType))
                {
                    yield return FloDarSettings;
                }
                else if (FloToteSensors.Contains(SensorType))
                {
                    yield return FloTote3Settings;
                }
                else if (Us9000Sensors.Contains(SensorType))
                {
                    yield return US9000Settings;
                }
                else if (BubblerSensors.Contains(SensorType))
                {
                    yield return BL9000Settings;
                }
                else
                {
                    if (PhSensors.Contains(SensorType))
                    {
                        yield return pHSettings;
                    }
                    yield break;
                }
                yield return FlowSettings;
            }
        }

        private void BuildChannels()
        {
            // Handlers on the old channels are removed before the collection is cleared, so
            // discarded channels stop raising into this port.
            foreach (var channel in Channels)
            {
                channel.PropertyChanged -= OnChannelPropertyChanged;
            }
            Channels.Clear();

            // The first table entry whose sensor array contains the type supplies the channel
            // types; with no entry the port ends with no channels.
            var channelTypes = SensorChannels.Where(s => s.Key.Contains(_sensorType)).Select(s => s.Value).FirstOrDefault();
            if (channelTypes == null)
            {
                return;
            }
            foreach (var channelType in channelTypes)
            {
                // Each channel gets this port as owner, the port intervals and null for its analog
                // input settings; the initializer's setters can mark the new channel modified, so
                // its flags are cleared before it is hooked up and added.
                var channel = new SensorChannelManager(this, channelType, _owner, null)
                {
                    PrimaryInterval = _primaryInterval,
                    SecondaryInterval = _secondaryInterval
                };
                channel.ClearProgramSettingsModifiedFlags();
                channel.PropertyChanged += OnChannelPropertyChanged;
                Channels.Add(channel);
            }
        }

        private UnitType GetUnit(ChannelType channelType)
        {
            // The first channel of the type supplies the unit; without one, ProgrammingData's unit
            // for that type, or Undefined when there is no ProgrammingData.
            var channel = Channels.FirstOrDefault(c => c.ChannelType == channelType);
            return channel != null ? channel.UserUnit : (_owner != null ? _owner.GetUserUnit(channelType) : UnitType.Undefined);
        }

        private void SetUnit(ChannelType channelType, UnitType value, string propertyName)
        {
            // Every channel of the type gets the unit; with none, only the named property's event
            // is raised.
            foreach (var channel in Channels.Where(c => c.ChannelType == channelType))
            {
                channel.UserUnit = value;
            }
            OnPropertyChanged(propertyName);
        }

        private void OnChannelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these three channel changes are passed up, under the same names.
            switch (e.PropertyName)
            {
                case "IsLogged":
                case "UserUnit":
                case "ProgramSettingsModifiedFlags":
                    OnPropertyChanged(e.PropertyName);
                    break;
            }
        }

        private void OnSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ProgramSettingsModifiedFlags")
            {
                OnPropertyChanged("ProgramSettingsModifiedFlags");
            }
        }

        private void SetModified(SettingsModifiedType flag)
        {
            // Only adds a flag, and raises the event only when it was missing; e.g. a second
            // sensor change while already destructively modified raises no flags event.
            if ((_programSettingsModifiedFlags & flag) == flag) return;
            _programSettingsModifiedFlags |= flag;
            OnPropertyChanged("ProgramSettingsModifiedFlags");
        }

        #endregion
    }
}
