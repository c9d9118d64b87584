/*
 * A shared MEF export of IProgrammingData, named FL900ProgrammingDataEditor, that needs no
 * connection and loads each port's sensor settings from the program template with its own unit
 * rule.
 */
using System;
using System.ComponentModel.Composition;

namespace Garlavia.Melmedor.FL900.Programming
{
    [Export("FL900ProgrammingDataEditor", typeof(IProgrammingData))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ProgrammingDataEditor : ProgrammingData
    {
        public override Boolean ConnectionRequired
        {
            get
            {
                return false;
            }
        }

        protected override void ValueTypeDataFromSource(Boolean usePreferredUnits = true)
        {
            // The types for ports 1 to 4 go into locals because each is used twice: once as the
            // sensor type passed to LoadSettings and once in the unit test.
            Modbus.Garlavia.NBL.TNBLSensorTypes.eSensorTypeID typ1Instr = SensorTypeFromInstrumentDescriptor(1);
            Modbus.Garlavia.NBL.TNBLSensorTypes.eSensorTypeID typ2Instr = SensorTypeFromInstrumentDescriptor(2);
            Modbus.Garlavia.NBL.TNBLSensorTypes.eSensorTypeID typ3Instr = SensorTypeFromInstrumentDescriptor(3);
            Modbus.Garlavia.NBL.TNBLSensorTypes.eSensorTypeID typ4Instr = SensorTypeFromInstrumentDescriptor(4);

            // Port 0 always takes the caller's usePreferredUnits as given, with no sensor-type
            // override.
            Port0Sensor.LoadSettings((Byte)0, SensorTypeFromInstrumentDescriptor(0), _programTemplate, usePreferredUnits);
            // For ports 1 to 4, an NBLSensorTypeNS sensor forces preferred units. With
            // usePreferredUnits false, this type gives true and any other type gives false.
            Port1Sensor.LoadSettings((Byte)1, typ1Instr, _programTemplate, usePreferredUnits || (typ1Instr == Modbus.Garlavia.NBL.TNBLSensorTypes.eSensorTypeID.NBLSensorTypeNS));
            Port2Sensor.LoadSettings((Byte)2, typ2Instr, _programTemplate, usePreferredUnits || (typ2Instr == Modbus.Garlavia.NBL.TNBLSensorTypes.eSensorTypeID.NBLSensorTypeNS));
            Port3Sensor.LoadSettings((Byte)3, typ3Instr, _programTemplate, usePreferredUnits || (typ3Instr == Modbus.Garlavia.NBL.TNBLSensorTypes.eSensorTypeID.NBLSensorTypeNS));
            Port4Sensor.LoadSettings((Byte)4, typ4Instr, _programTemplate, usePreferredUnits || (typ4Instr == Modbus.Garlavia.NBL.TNBLSensorTypes.eSensorTypeID.NBLSensorTypeNS));
        }
    }
}
