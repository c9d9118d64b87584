/*
 * A shared MEF export of IProgrammingData, named FL900ProgrammingDataInstallation, that requires a
 * connection. It loads every port's sensor settings with the caller's unit choice, then resets
 * display units on ports 1 to 4 when they have no logged channel.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace Garlavia.Melmedor.FL900.Programming
{
    [Export("FL900ProgrammingDataInstallation", typeof(IProgrammingData))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ProgrammingDataInstallation : ProgrammingData
    {
        public override Boolean ConnectionRequired
        {
            get
            {
                return true;
            }
        }

        protected override void ValueTypeDataFromSource(Boolean usePreferredUnits = true)
        {
            // All five ports are loaded first, so the checks below run on each port's Channels as
            // they stand after loading.
            Port0Sensor.LoadSettings((Byte)0, SensorTypeFromInstrumentDescriptor(0), _programTemplate, usePreferredUnits);
            Port1Sensor.LoadSettings((Byte)1, SensorTypeFromInstrumentDescriptor(1), _programTemplate, usePreferredUnits);
            Port2Sensor.LoadSettings((Byte)2, SensorTypeFromInstrumentDescriptor(2), _programTemplate, usePreferredUnits);
            Port3Sensor.LoadSettings((Byte)3, SensorTypeFromInstrumentDescriptor(3), _programTemplate, usePreferredUnits);
            Port4Sensor.LoadSettings((Byte)4, SensorTypeFromInstrumentDescriptor(4), _programTemplate, usePreferredUnits);

            // A port with no logged channel gets preferred display units whatever
            // usePreferredUnits was. A port with no channels counts too, since Any returns false
            // for it. A port with one logged channel keeps its loaded units. Port 0 is never
            // checked.
            if (!Port1Sensor.Channels.Any(item => item.IsLogged))
            {
                Port1Sensor.SetDisplayUnitsToPreferredUnits();
            }
            if (!Port2Sensor.Channels.Any(item => item.IsLogged))
            {
                Port2Sensor.SetDisplayUnitsToPreferredUnits();
            }
            if (!Port3Sensor.Channels.Any(item => item.IsLogged))
            {
                Port3Sensor.SetDisplayUnitsToPreferredUnits();
            }
            if (!Port4Sensor.Channels.Any(item => item.IsLogged))
            {
                Port4Sensor.SetDisplayUnitsToPreferredUnits();
            }
        }
    }
}
