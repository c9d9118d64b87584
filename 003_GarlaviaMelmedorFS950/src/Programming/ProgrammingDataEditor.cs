/*
 * Supplies programming data for editing a program when no instrument connection is needed, loading
 * sensor and analog input settings from the program template held by the base class. The five port
 * sensors load first. Then the three analog input channels are cleared and filled from the
 * template's log channels and channel alarms. MEF exports one shared instance under the contract
 * name FS950ProgrammingDataEditor, so every importer of that name gets the same object.
 */
namespace Garlavia.Melmedor.FS950.Programming
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.ComponentModel.Composition;
    using Microsoft.Practices.Prism;
    using Modbus.Garlavia.FS950.ExtensionMethods;
    using Modbus.Garlavia.FS950.ProgramSettings;
    using Modbus.Garlavia.FS950.Enumerations;

    [Export("FS950ProgrammingDataEditor", typeof(IProgrammingData))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ProgrammingDataEditor : ProgrammingData
    {
        public override bool ConnectionRequired
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Fills the port sensors and analog input channels from _programTemplate.
        /// usePreferredUnits chooses each channel's preferred units over the user unit derived from
        /// its parameter type.
        /// </summary>
        protected override void ValueTypeDataFromSource(bool usePreferredUnits = true, bool isFromXML = false)
        {
            // The sensor types for ports 1 to 4 are read first because they also decide the units
            // flag below. Port 0 is read inline, since its flag is passed through unchanged.
            var port1SensorType = SensorTypeFromInstrumentDescriptor(1, false);
            var port2SensorType = SensorTypeFromInstrumentDescriptor(2, false);
            var port3SensorType = SensorTypeFromInstrumentDescriptor(3, false);
            var port4SensorType = SensorTypeFromInstrumentDescriptor(4, false);

            Port0Sensor.LoadSettings(0, SensorTypeFromInstrumentDescriptor(0, false), _programTemplate, usePreferredUnits);
            // A port with no sensor (NONE) always loads preferred units. For example, if
            // usePreferredUnits is false and port 1 is NONE, Port1Sensor still receives true.
            Port1Sensor.LoadSettings(1, port1SensorType, _programTemplate, usePreferredUnits || port1SensorType == SensorType.NONE);
            Port2Sensor.LoadSettings(2, port2SensorType, _programTemplate, usePreferredUnits || port2SensorType == SensorType.NONE);
            Port3Sensor.LoadSettings(3, port3SensorType, _programTemplate, usePreferredUnits || port3SensorType == SensorType.NONE);
            Port4Sensor.LoadSettings(4, port4SensorType, _programTemplate, usePreferredUnits || port4SensorType == SensorType.NONE);
            // All three channels start as not logged; only a matching log channel in the template
            // turns a channel back on, so a channel missing from the template stays off. Their
            // alarms start as a new channel's, so a second open does not add the template's again.
            AnalogInputInternalChannelManager.IsLogged = false;
            AnalogInputAChannelManager.IsLogged = false;
            AnalogInputBChannelManager.IsLogged = false;
            AnalogInputInternalChannelManager.ResetAlarms();
            AnalogInputAChannelManager.ResetAlarms();
            AnalogInputBChannelManager.ResetAlarms();

            var ais = AnalogInputSettings;
            // Null log channel entries are skipped. Each remaining entry is tested against all
            // three analog input parameters, so if several entries name the same input, the last
            // one sets its intervals and units.
            foreach (var logChannel in _programTemplate.LogChannels.Where(logChannel => logChannel != null))
            {
                if(logChannel.LogChannelParameter == ChannelType.MONITORSYSTEMANALOGINPUT)
                {
                    AnalogInputInternalChannelManager.IsLogged = true;
                    AnalogInputInternalChannelManager.PrimaryInterval = logChannel.LogChannelPrimaryInterval;
                    AnalogInputInternalChannelManager.SecondaryInterval = logChannel.LogChannelSecondaryInterval;
                    // The internal channel takes its parameter type from the internal analog input
                    // settings. Its base unit and unit list, and its user unit when preferred
                    // units are off, all follow from that type.
                    var cType = ais.InternalAnalogInputSettings.ParameterType;
                    AnalogInputInternalChannelManager.ChannelType = cType;
                    AnalogInputInternalChannelManager.BaseUnit = cType.GetBaseUnit();
                    AnalogInputInternalChannelManager.UserUnit = usePreferredUnits?AnalogInputInternalChannelManager.GetPreferredUnits(true):GetUserUnit(cType);
                    AnalogInputInternalChannelManager.UnitList = cType.GetUnitList();
                    // The alarms are walked over a copy because new managers are added to
                    // ChannelAlarms inside the loop, and changing an ObservableCollection while it
                    // is being enumerated throws.
                    var origAlarms = AnalogInputInternalChannelManager.ChannelAlarms;
                    var existingAlarms = new ObservableCollection<ChannelAlarmManager>();
                    existingAlarms.AddRange(origAlarms);
                    // Selects template alarms whose source is installed and whose source, cast to
                    // byte and used as an index into LogChannels, names a log channel that
                    // monitors this same input.
                    foreach(var alm in _programTemplate.ChannelAlarms.Where(alarm => alarm.AlarmSource != LogChannelSourceType.NotInstalled && _programTemplate.LogChannels[(byte)alarm.AlarmSource].LogChannelParameter == ChannelType.MONITORSYSTEMANALOGINPUT))
                    {
                        // For each template alarm, every existing alarm with the same trigger type
                        // is visited. A disabled one takes the template settings in place. An
                        // enabled one is kept as it is, and a new manager with the same owner and
                        // trigger type is added to receive the settings. Managers added here are
                        // not in the copy, so later template alarms never load into them.
                        foreach(var cam in existingAlarms.Where(cam => cam.TriggerType == alm.AlarmTriggerType))
                        {
                            if(cam.IsEnabled)
                            {
                                var triggerAlarm = new ChannelAlarmManager(cam.Owner, alm.AlarmTriggerType);
                                AnalogInputInternalChannelManager.ChannelAlarms.Add(triggerAlarm);
                                AnalogInputLoadAlarmSettings(triggerAlarm, alm);
                            }
                            else
                            {
                                AnalogInputLoadAlarmSettings(cam, alm);
                            }
                        }
                    }
                }
                if(logChannel.LogChannelParameter == ChannelType.MONITORIO9000AI1)
                {
                    AnalogInputAChannelManager.IsLogged = true;
                    AnalogInputAChannelManager.PrimaryInterval = logChannel.LogChannelPrimaryInterval;
                    AnalogInputAChannelManager.SecondaryInterval = logChannel.LogChannelSecondaryInterval;
                    // IO9000 input A reads the first entry of Io9000AnalogInputSettings. Apart
                    // from that and the parameter it matches, this block repeats the internal
                    // channel's steps.
                    var cType = ais.Io9000AnalogInputSettings[0].ParameterType;
                    AnalogInputAChannelManager.ChannelType = cType;
                    AnalogInputAChannelManager.BaseUnit = cType.GetBaseUnit();
                    AnalogInputAChannelManager.UserUnit = usePreferredUnits?AnalogInputAChannelManager.GetPreferredUnits(true):GetUserUnit(cType);
                    AnalogInputAChannelManager.UnitList = cType.GetUnitList();
                    var origAlarms = AnalogInputAChannelManager.ChannelAlarms;
                    var existingAlarms = new ObservableCollection<ChannelAlarmManager>();
                    existingAlarms.AddRange(origAlarms);
                    foreach(var alm in _programTemplate.ChannelAlarms.Where(alarm => alarm.AlarmSource != LogChannelSourceType.NotInstalled && _programTemplate.LogChannels[(byte)alarm.AlarmSource].LogChannelParameter == ChannelType.MONITORIO9000AI1))
                    {
                        foreach(var cam in existingAlarms.Where(cam => cam.TriggerType == alm.AlarmTriggerType))
                        {
                            if(cam.IsEnabled)
                            {
                                var triggerAlarm = new ChannelAlarmManager(cam.Owner, alm.AlarmTriggerType);
                                AnalogInputAChannelManager.ChannelAlarms.Add(triggerAlarm);
                                AnalogInputLoadAlarmSettings(triggerAlarm, alm);
                            }
                            else
                            {
                                AnalogInputLoadAlarmSettings(cam, alm);
                            }

                        }
                    }
                }
                if(logChannel.LogChannelParameter == ChannelType.MONITORIO9000AI2)
                {
                    AnalogInputBChannelManager.IsLogged = true;
                    AnalogInputBChannelManager.PrimaryInterval = logChannel.LogChannelPrimaryInterval;
                    AnalogInputBChannelManager.SecondaryInterval = logChannel.LogChannelSecondaryInterval;
                    // IO9000 input B reads the second entry of Io9000AnalogInputSettings and
                    // otherwise follows the same steps.
                    var cType = ais.Io9000AnalogInputSettings[1].ParameterType;
                    AnalogInputBChannelManager.ChannelType = cType;
                    AnalogInputBChannelManager.BaseUnit = cType.GetBaseUnit();
                    AnalogInputBChannelManager.UserUnit = usePreferredUnits?AnalogInputBChannelManager.GetPreferredUnits(true):GetUserUnit(cType);
                    AnalogInputBChannelManager.UnitList = cType.GetUnitList();
                    var origAlarms = AnalogInputBChannelManager.ChannelAlarms;
                    var existingAlarms = new ObservableCollection<ChannelAlarmManager>();
                    existingAlarms.AddRange(origAlarms);
                    foreach(var alm in _programTemplate.ChannelAlarms.Where(alarm => alarm.AlarmSource != LogChannelSourceType.NotInstalled && _programTemplate.LogChannels[(byte)alarm.AlarmSource].LogChannelParameter == ChannelType.MONITORIO9000AI2))
                    {
                        foreach(var cam in existingAlarms.Where(cam => cam.TriggerType == alm.AlarmTriggerType))
                        {
                            if(cam.IsEnabled)
                            {
                                var triggerAlarm = new ChannelAlarmManager(cam.Owner, alm.AlarmTriggerType);
                                AnalogInputBChannelManager.ChannelAlarms.Add(triggerAlarm);
                                AnalogInputLoadAlarmSettings(triggerAlarm, alm);
                            }
                            else
                            {
                                AnalogInputLoadAlarmSettings(cam, alm);
                            }

                        }
                    }
                }
            }
        }
    }
}
