// Replaces the FL1500 serial wrapper and its Modbus master of the maker's instrument library
// MELMEDORModbus (FS950ModbusSerial, FS950Modbus), which is not available. Requests go to the logger
// attached to the open port (the simulated FL1500 of this library, see SimulatedFL1500).
namespace Modbus.Garlavia.FS950
{
    using System.IO;
    using IODevice;
    using IDescriptorType = Modbus.Garlavia.FS950.InstrumentDescriptor.IInstrumentDescriptor;
    using DescriptorType = Modbus.Garlavia.FS950.InstrumentDescriptor.InstrumentDescriptor;

    public class FS950ModbusSerial : IOSerial.TIOSerial
    {
        public FS950ModbusSerial()
        {
            this.FS950Modbus = new FS950ModbusMaster(this);
        }

        public FS950ModbusMaster FS950Modbus { get; private set; }
    }

    public class FS950ModbusMaster : ModbusMaster
    {
        public FS950ModbusMaster(IOSerial.TIOSerial port)
            : base(port)
        {
        }

        /// <summary>Reads the descriptor; on an error the descriptor is an empty one.</summary>
        public ModbusErrors.ModbusErrorCodes ReadInstrumentDescriptor(ushort address, out IDescriptorType instrumentDescriptor)
        {
            DescriptorType descriptor = null;
            var result = this.Request(d =>
                {
                    var logger = d as SimulatedFL1500;
                    if (logger == null)
                    {
                        return ModbusErrors.ModbusErrorCodes.ILLEGALFUNCTION;
                    }

                    descriptor = logger.ReadDescriptor();
                    return ModbusErrors.ModbusErrorCodes.NOERROR;
                });
            instrumentDescriptor = descriptor ?? new DescriptorType();
            return result;
        }

        /// <summary>Sends a file; a firmware image is known to the logger by its file name (…_V2.10…).</summary>
        public new ModbusErrors.ModbusErrorCodes WriteFile(ushort address, ushort fileNumber, bool swap, string fileName)
        {
            var result = this.Request(d =>
                {
                    (d as SimulatedFL1500)?.SetFirmwareImageName(Path.GetFileName(fileName));
                    return ModbusErrors.ModbusErrorCodes.NOERROR;
                });
            return result != ModbusErrors.ModbusErrorCodes.NOERROR ? result : base.WriteFile(address, fileNumber, swap, fileName);
        }
    }
}
