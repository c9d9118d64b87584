/*
 * Fills the installation programming model from a loaded program template. Each of the five sensor
 * ports is loaded from the sensor type in its instrument descriptor. Then the internal analog
 * input channel manager and the two IO9000 channel managers get logging, interval, unit and alarm
 * settings from the template's log channels and channel alarms. The class is exported as one
 * shared IProgrammingData under its own contract name, so every importer of that name gets the
 * same object and its state.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using Microsoft.Practices.Prism;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.ExtensionMethods;

namespace Garlavia.Melmedor.FS950.Programming
{
    [Export("FS950ProgrammingDataInstallation", typeof (IProgrammingData))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ProgrammingDataInstallation : ProgrammingData
    {
        /// <summary>
        ///     Is connection to the device required to program.
        /// </summary>
        public override bool ConnectionRequired
        {
            // Returns a constant true for every instance.
            get { return true; }
        }

        /// <summary>
        /// Loads ports 0 to 4 in order, each with the type from its own descriptor. The caller's
        /// unit flag is passed on unchanged, so unlike the override below, an empty port does not
        /// force preferred units.
        /// </summary>
        protected void ValueTypeDataFromSource_bkp(bool usePreferredUnits = true)
        {
            Port0Sensor.LoadSettings(0, SensorTypeFromInstrumentDescriptor(0, false), _programTemplate, usePreferredUnits);
            Port1Sensor.LoadSettings(1, SensorTypeFromInstrumentDescriptor(1, false), _programTemplate, usePreferredUnits);
            Port2Sensor.LoadSettings(2, SensorTypeFromInstrumentDescriptor(2, false), _programTemplate, usePreferredUnits);
            Port3Sensor.LoadSettings(3, SensorTypeFromInstrumentDescriptor(3, false), _programTemplate, usePreferredUnits);
            Port4Sensor.LoadSettings(4, SensorTypeFromInstrumentDescriptor(4, false), _programTemplate, usePreferredUnits);
        }

        /// <summary>
        /// All four port types are read before any port is loaded. Port 0 always gets the caller's
        /// unit flag as given.
        /// </summary>
        protected override void ValueTypeDataFromSource(bool usePreferredUnits = true, bool isFromXML = false)
        {
            // PROD-2655: Check instrument descriptors and for SC devices set to "No Sensor If not then use user preference
            var port1Type = SensorTypeFromInstrumentDescriptor(1, false);
            var port2Type = SensorTypeFromInstrumentDescriptor(2, false);
            var port3Type = SensorTypeFromInstrumentDescriptor(3, false);
            var port4Type = SensorTypeFromInstrumentDescriptor(4, false);
            
            Port0Sensor.LoadSettings(0, SensorTypeFromInstrumentDescriptor(0, false), _programTemplate, usePreferredUnits);
            // Example: with usePreferredUnits false and port1Type equal to NoSensorPresent, the
            // last argument becomes true. With any other sensor type it stays false.
            Port1Sensor.LoadSettings(1, port1Type, _programTemplate, usePreferredUnits || port1Type == SensorType.NoSensorPresent);
            Port2Sensor.LoadSettings(2, port2Type, _programTemplate, usePreferredUnits || port2Type == SensorType.NoSensorPresent);
            Port3Sensor.LoadSettings(3, port3Type, _programTemplate, usePreferredUnits || port3Type == SensorType.NoSensorPresent);
            Port4Sensor.LoadSettings(4, port4Type, _programTemplate, usePreferredUnits || port4Type == SensorType.NoSensorPresent);

            // Channels default to unlogged, so only a channel that has a matching log entry in the
            // template ends up logged. Their alarms start as a new channel's, as the ports' do, so
            // the alarm passes below hold only the template's alarms.
            AnalogInputInternalChannelManager.IsLogged = false;
            AnalogInputAChannelManager.IsLogged = false;
            AnalogInputBChannelManager.IsLogged = false;
            AnalogInputInternalChannelManager.ResetAlarms();
            AnalogInputAChannelManager.ResetAlarms();
            AnalogInputBChannelManager.ResetAlarms();

            // Read once and shared by all three cases. The internal channel takes its parameter
            // type from InternalAnalogInputSettings, and channels A and B take theirs from entries
            // 0 and 1 of Io9000AnalogInputSettings.
            var aiSettings = AnalogInputSettings;

            // Null log channel slots are skipped, and a log channel whose parameter matches none
            // of the three cases changes no manager. If two log channels share a parameter type,
            // the later one's intervals and units overwrite the earlier one's, and its alarm pass
            // runs again.
            foreach (var logChannel in _programTemplate.LogChannels.Where(logChannel => logChannel != null))
            {
                switch (logChannel.LogChannelParameter)
                {
                    case ChannelType.InternalAnalogInput:
                    {
                        AnalogInputInternalChannelManager.IsLogged = true;
                        AnalogInputInternalChannelManager.PrimaryInterval = logChannel.LogChannelPrimaryInterval;
                        AnalogInputInternalChannelManager.SecondaryInterval = logChannel.LogChannelSecondaryInterval;
                        var channelType = aiSettings.InternalAnalogInputSettings.ParameterType;
                        AnalogInputInternalChannelManager.ChannelType = channelType;
                        AnalogInputInternalChannelManager.BaseUnit = channelType.GetBaseUnit();
                        // With preferred units, the manager supplies its own preferred unit.
                        // Otherwise GetUserUnit picks the unit for the channel's parameter type.
                        AnalogInputInternalChannelManager.UserUnit = usePreferredUnits
                            ? AnalogInputInternalChannelManager.GetPreferredUnits(true)
                            : GetUserUnit(channelType);
                        AnalogInputInternalChannelManager.UnitList = channelType.GetUnitList();
                        var channelAlarms = AnalogInputInternalChannelManager.ChannelAlarms;
                        // Copies the current alarms into a separate collection so that the loops
                        // below can add to ChannelAlarms without changing the sequence being
                        // enumerated. Alarms added during this pass are therefore never matched
                        // again.
                        var tempAlarms = new ObservableCollection<ChannelAlarmManager>();
                        tempAlarms.AddRange(channelAlarms);
                        // AlarmSource is an index into the template's LogChannels. The 0xff check
                        // comes first, and because && short-circuits, 0xff is never used as an
                        // index. Example: an alarm with AlarmSource 2, where LogChannels[2] is an
                        // internal analog input, is handled here. The filter checks the source's
                        // type, not which log channel is being processed.
                        foreach (var alm in _programTemplate.ChannelAlarms.Where(alarm => (int) alarm.AlarmSource != 0xff && 
                            _programTemplate.LogChannels[alarm.AlarmSource].LogChannelParameter == ChannelType.InternalAnalogInput))
                        {
                            // Each template alarm is matched against every existing alarm with the
                            // same trigger type. A template alarm whose trigger type has no match
                            // is not loaded anywhere.
                            foreach (var cp in tempAlarms.Where(cam=>cam.TriggerType==alm.AlarmTriggerType))
                            {
                                // IsEnabled is read live on each pass. An enabled slot gets a new
                                // alarm with the same owner added beside it, while a disabled slot
                                // is filled in place. Whether a second template alarm with the
                                // same trigger reuses the slot therefore depends on the state the
                                // previous load left behind.
                                if (cp.IsEnabled)
                                {
                                    // The new alarm is added to the live collection rather than to
                                    // tempAlarms, and only then gets the template's settings.
                                    var newAlarm = new ChannelAlarmManager(cp.Owner, alm.AlarmTriggerType);
                                    AnalogInputInternalChannelManager.ChannelAlarms.Add(newAlarm);
                                    AnalogInputLoadAlarmSettings(newAlarm, alm);
                                }
                                else
                                {
                                    AnalogInputLoadAlarmSettings(cp, alm);
                                }
                            }
                        }
                        break;
                    }
                    case ChannelType.IO9000InputChannelA:
                    {
                        AnalogInputAChannelManager.IsLogged = true;
                        AnalogInputAChannelManager.PrimaryInterval = logChannel.LogChannelPrimaryInterval;
                        AnalogInputAChannelManager.SecondaryInterval = logChannel.LogChannelSecondaryInterval;
                        // Channel A repeats the internal channel's steps. It uses the first IO9000
                        // settings entry and the alarms whose source log channel is
                        // IO9000InputChannelA.
                        var channelType = aiSettings.Io9000AnalogInputSettings[0].ParameterType;
                        AnalogInputAChannelManager.ChannelType = channelType;
                        AnalogInputAChannelManager.BaseUnit = channelType.GetBaseUnit();
                        AnalogInputAChannelManager.UserUnit = usePreferredUnits
                            ? AnalogInputAChannelManager.GetPreferredUnits(true)
                            : GetUserUnit(channelType);
                        AnalogInputAChannelManager.UnitList = channelType.GetUnitList();
                        var channelAlarms = AnalogInputAChannelManager.ChannelAlarms;
                        var tempAlarms = new ObservableCollection<ChannelAlarmManager>();
                        tempAlarms.AddRange(channelAlarms);
                        foreach (var alm in _programTemplate.ChannelAlarms.Where(alarm => (int)alarm.AlarmSource != 0xff && 
                            _programTemplate.LogChannels[alarm.AlarmSource].LogChannelParameter == ChannelType.IO9000InputChannelA))
                        {
                            foreach (var cp in tempAlarms.Where(cam => cam.TriggerType == alm.AlarmTriggerType))
                            {
                                if (cp.IsEnabled)
                                {
                                    // As in the internal case, the added alarm keeps the matched
                                    // slot's owner but takes its trigger type from the template
                                    // alarm.
                                    var newAlarm = new ChannelAlarmManager(cp.Owner, alm.AlarmTriggerType);
                                    AnalogInputAChannelManager.ChannelAlarms.Add(newAlarm);
                                    AnalogInputLoadAlarmSettings(newAlarm, alm);
                                }
                                else
                                {
                                    AnalogInputLoadAlarmSettings(cp, alm);
                                }
                                
                            }
                        }
                        break;
                    }
                    case ChannelType.IO9000InputChannelB:
                    {
                        AnalogInputBChannelManager.IsLogged = true;
                        AnalogInputBChannelManager.PrimaryInterval = logChannel.LogChannelPrimaryInterval;
                        AnalogInputBChannelManager.SecondaryInterval = logChannel.LogChannelSecondaryInterval;
                        // Channel B does the same with the second IO9000 settings entry and
                        // sources of type IO9000InputChannelB. The settings list must hold at
                        // least two entries for this case to run.
                        var channelType = aiSettings.Io9000AnalogInputSettings[1].ParameterType;
                        AnalogInputBChannelManager.ChannelType = channelType;
                        AnalogInputBChannelManager.BaseUnit = channelType.GetBaseUnit();
                        AnalogInputBChannelManager.UserUnit = usePreferredUnits
                            ? AnalogInputBChannelManager.GetPreferredUnits(true)
                            : GetUserUnit(channelType);
                        AnalogInputBChannelManager.UnitList = channelType.GetUnitList();
                        var channelAlarms = AnalogInputBChannelManager.ChannelAlarms;
                        var tempAlarms = new ObservableCollection<ChannelAlarmManager>();
                        tempAlarms.AddRange(channelAlarms);
                        foreach (var alm in _programTemplate.ChannelAlarms.Where(alarm => (int)alarm.AlarmSource != 0xff && 
                            _programTemplate.LogChannels[alarm.AlarmSource].LogChannelParameter == ChannelType.IO9000InputChannelB))
                        {
                            foreach (var cp in tempAlarms.Where(cam => cam.TriggerType == alm.AlarmTriggerType))
                            {
                                if (cp.IsEnabled)
                                {
                                    // The new alarm joins channel B's live collection. Since
                                    // tempAlarms was copied before this loop, the new alarm will
                                    // not be visited by later template alarms.
                                    var newAlarm = new ChannelAlarmManager(cp.Owner, alm.AlarmTriggerType);
                                    AnalogInputBChannelManager.ChannelAlarms.Add(newAlarm);
                                    AnalogInputLoadAlarmSettings(newAlarm, alm);
                                }
                                else
                                {
                                    AnalogInputLoadAlarmSettings(cp, alm);
                                }
                               
                            }
                        }
                        break;
                    }
                }
            }
        }
    }
}
