// Replaces the FL900 serial connection (Modbus.Garlavia.NBL.TNBLModbusSerial) and its Modbus master of the
// maker's instrument library MELMEDORModbus, which is not available. Written from the callers in module 006.
// Requests go to the logger attached to the open port (MELMEDORModbus.Simulation): on the simulated port that is
// the SimulatedFL900.
namespace Modbus.Garlavia.NBL
{
    using System;
    using IODevice;

    public class TNBLModbusSerial : IOSerial.TIOSerial
    {
        public TNBLModbusSerial()
        {
            this.NBLModbus = new TNBLModbus(this);
        }

        public TNBLModbus NBLModbus { get; private set; }
    }

    /// <summary>The Modbus master of the FL900: the common requests plus the FL900's own.</summary>
    public class TNBLModbus : ModbusMaster
    {
        public TNBLModbus(IOSerial.TIOSerial port)
            : base(port)
        {
        }

        public ModbusErrors.ModbusErrorCodes ReadCustomSlaveID(byte address, ref NBLCustomSlaveID slaveId)
        {
            byte[] bytes = null;
            var result = this.FL900(d => { bytes = d.ReadCustomSlaveID(); return ModbusErrors.ModbusErrorCodes.NOERROR; });
            if (result == ModbusErrors.ModbusErrorCodes.NOERROR)
            {
                if (slaveId == null)
                {
                    slaveId = new NBLCustomSlaveID();
                }

                slaveId.LoadFromStream(new System.IO.MemoryStream(bytes));
            }

            return result;
        }

        /// <summary>Runs a program sequence; wakeController first wakes a sleeping logger (the simulated one never sleeps).</summary>
        public ModbusErrors.ModbusErrorCodes RunProgramSequence(ushort address, ushort code, ushort parameter, ulong timeout, out ushort result, bool wakeController)
        {
            return this.RunProgramSequence(address, code, parameter, timeout, out result);
        }

        public ModbusErrors.ModbusErrorCodes WriteServerVerificationCode(byte address, string code)
        {
            return this.FL900(d => { d.ServerVerificationCode = code ?? string.Empty; return ModbusErrors.ModbusErrorCodes.NOERROR; });
        }

        public ModbusErrors.ModbusErrorCodes ReadUInt8(byte address, ushort register, out byte value)
        {
            ushort[] words;
            var result = this.Read(register, 1, out words);
            value = result == ModbusErrors.ModbusErrorCodes.NOERROR ? (byte)words[0] : (byte)0;
            return result;
        }

        public ModbusErrors.ModbusErrorCodes ReadUInt16(byte address, ushort register, out ushort value)
        {
            ushort[] words;
            var result = this.Read(register, 1, out words);
            value = result == ModbusErrors.ModbusErrorCodes.NOERROR ? words[0] : (ushort)0;
            return result;
        }

        /// <summary>Two registers, high word first unless swap.</summary>
        public ModbusErrors.ModbusErrorCodes ReadUInt32(byte address, ushort register, bool swap, out uint value)
        {
            ushort[] words;
            var result = this.Read(register, 2, out words);
            value = result != ModbusErrors.ModbusErrorCodes.NOERROR ? 0 : swap ? ((uint)words[1] << 16) | words[0] : ((uint)words[0] << 16) | words[1];
            return result;
        }

        public ModbusErrors.ModbusErrorCodes WriteUInt8(byte address, ushort register, byte value)
        {
            return this.Write(register, new ushort[] { value });
        }

        public ModbusErrors.ModbusErrorCodes WriteUInt16(byte address, ushort register, ushort value)
        {
            return this.Write(register, new[] { value });
        }

        public ModbusErrors.ModbusErrorCodes WriteUInt32(byte address, ushort register, bool swap, uint value)
        {
            var high = (ushort)(value >> 16);
            var low = (ushort)value;
            return this.Write(register, swap ? new[] { low, high } : new[] { high, low });
        }

        private ModbusErrors.ModbusErrorCodes Read(ushort register, ushort count, out ushort[] words)
        {
            ushort[] values = null;
            var result = this.Request(d => (values = d.ReadHoldingRegisters(register, count)) == null ? ModbusErrors.ModbusErrorCodes.ILLEGALADDRESS : ModbusErrors.ModbusErrorCodes.NOERROR);
            words = values;
            return result;
        }

        private ModbusErrors.ModbusErrorCodes Write(ushort register, ushort[] words)
        {
            return this.Request(d => d.WriteHoldingRegisters(register, words) ? ModbusErrors.ModbusErrorCodes.NOERROR : ModbusErrors.ModbusErrorCodes.ILLEGALADDRESS);
        }

        /// <summary>A request only an FL900 answers; another logger rejects the function.</summary>
        private ModbusErrors.ModbusErrorCodes FL900(Func<SimulatedFL900, ModbusErrors.ModbusErrorCodes> request)
        {
            return this.Request(d => d is SimulatedFL900 ? request((SimulatedFL900)d) : ModbusErrors.ModbusErrorCodes.ILLEGALFUNCTION);
        }
    }
}
