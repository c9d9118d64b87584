// Replaces the Modbus master basics of the maker's instrument library MELMEDORModbus (namespace Modbus),
// which is not available: error codes, transfer progress, the CRC-16 and the master that both loggers'
// masters derive from. Requests go to the device attached to the open port (MELMEDORModbus.Simulation).
namespace Modbus
{
    using System;
    using System.IO;
    using IODevice;
    using MELMEDORModbus.Simulation;

    public static class ModbusErrors
    {
        public enum ModbusErrorCodes
        {
            NOERROR = 0, None = 0,
            ILLEGALFUNCTION = 1,
            ILLEGALADDRESS = 2,
            TIMEOUT = 10, Timeout = 10, TimeoutError = 10,
            BADRESPLEN = 11,
            PORTNOTOPEN = 12,
            SENSORNOTREADY = 13,
            GENERALFAILURE = 14,
        }
    }

    public enum FileTransferState
    {
        Get,
        Put,
    }

    public delegate void XferProgressEventHandler(object sender, FileTransferState state, ulong bytesTransferred, ulong totalBytes);

    public static class ModbusChecksum
    {
        /// <summary>CRC-16/Modbus (polynomial 0xA001 reflected, start 0xFFFF) over length bytes from offset.</summary>
        public static ushort CalculateCrc(byte[] data, int offset, uint length)
        {
            ushort crc = 0xFFFF;
            for (int i = offset; i < offset + length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }

            return crc;
        }
    }

    /// <summary>
    /// Modbus master over a serial port. Every request goes to the device on the open port and
    /// returns NOERROR, PORTNOTOPEN while the port is closed, or TIMEOUT while the device does not answer.
    /// </summary>
    public class ModbusMaster
    {
        public enum ModbusMode
        {
            Rtu = 0, MB_RTU = 0,
            Ascii = 1, MB_ASCII = 1,
        }

        public ModbusMaster(IOSerial.TIOSerial port)
        {
            this.Port = port;
            this.VarBlockSize = 1024;
        }

        public event XferProgressEventHandler OnXferProgressEvent;

        public ModbusMode Mode { get; set; }
        public bool UseModbusProtocolExtensions { get; set; }
        public bool AutoResizeBuffer { get; set; }
        public int CommandDelay { get; set; }
        public int FileXferCommandDelay { get; set; }
        public int RetryDelay { get; set; }
        public int VarBlockSize { get; set; }

        protected IOSerial.TIOSerial Port { get; private set; }

        public ModbusErrors.ModbusErrorCodes ReadFile(ushort address, ushort fileNumber, bool swap, ref Stream stream)
        {
            byte[] data = null;
            // The whole file comes from the device in one call, and the progress events below fire
            // only while it is copied into the stream, whereas a Modbus transfer, whose frames
            // hold at most 256 bytes, fetches and reports a file block by block.
            var result = this.Request(d => (data = d.ReadFile(fileNumber)) == null ? ModbusErrors.ModbusErrorCodes.ILLEGALADDRESS : ModbusErrors.ModbusErrorCodes.NOERROR);
            if (result != ModbusErrors.ModbusErrorCodes.NOERROR)
            {
                return result;
            }

            if (stream == null)
            {
                stream = new MemoryStream();
            }

            int block = Math.Max(1, this.VarBlockSize);
            for (int done = 0; done < data.Length; done += block)
            {
                stream.Write(data, done, Math.Min(block, data.Length - done));
                this.RaiseProgress(FileTransferState.Get, (ulong)Math.Min(done + block, data.Length), (ulong)data.Length);
            }

            if (data.Length == 0)
            {
                this.RaiseProgress(FileTransferState.Get, 0, 0);
            }

            stream.Position = 0;
            return ModbusErrors.ModbusErrorCodes.NOERROR;
        }

        public ModbusErrors.ModbusErrorCodes VarBlockReadFile(ushort address, ushort fileNumber, bool swap, ref Stream stream)
        {
            return this.ReadFile(address, fileNumber, swap, ref stream);
        }

        /// <summary>Sends the whole stream, from its start, as the file.</summary>
        public ModbusErrors.ModbusErrorCodes WriteFile(ushort address, ushort fileNumber, bool swap, Stream stream)
        {
            var buffer = new MemoryStream();
            stream.Position = 0;
            stream.CopyTo(buffer);
            byte[] data = buffer.ToArray();

            int block = Math.Max(1, this.VarBlockSize);
            for (int done = 0; done < data.Length; done += block)
            {
                if (!this.Port.Connected)
                {
                    return ModbusErrors.ModbusErrorCodes.PORTNOTOPEN;
                }

                // Progress reaches the full length before anything is sent; the whole file then
                // goes to the device in a single request after the loop.
                this.RaiseProgress(FileTransferState.Put, (ulong)Math.Min(done + block, data.Length), (ulong)data.Length);
            }

            return this.Request(d => d.WriteFile(fileNumber, data) ? ModbusErrors.ModbusErrorCodes.NOERROR : ModbusErrors.ModbusErrorCodes.ILLEGALADDRESS);
        }

        public ModbusErrors.ModbusErrorCodes WriteFile(ushort address, ushort fileNumber, bool swap, string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                return this.WriteFile(address, fileNumber, swap, stream);
            }
        }

        public ModbusErrors.ModbusErrorCodes VarBlockWriteFile(ushort address, ushort fileNumber, bool swap, Stream stream)
        {
            return this.WriteFile(address, fileNumber, swap, stream);
        }

        public ModbusErrors.ModbusErrorCodes RunProgramSequence(ushort address, ushort code, ushort parameter, ulong timeout, out ushort result)
        {
            ushort value = 0;
            var error = this.Request(d => d.RunProgramSequence(code, parameter, out value));
            result = value;
            return error;
        }

        /// <summary>Reads count registers from start as floats, two registers each, high word first.</summary>
        public ModbusErrors.ModbusErrorCodes ReadHoldingRegisters(ushort address, ushort start, ushort count, ref float[] data, bool swap)
        {
            ushort[] words = null;
            var result = this.Request(d => (words = d.ReadHoldingRegisters(start, count)) == null ? ModbusErrors.ModbusErrorCodes.ILLEGALADDRESS : ModbusErrors.ModbusErrorCodes.NOERROR);
            if (result != ModbusErrors.ModbusErrorCodes.NOERROR)
            {
                return result;
            }

            data = new float[count / 2];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = WordsToFloat(words[2 * i], words[2 * i + 1], swap);
            }

            return result;
        }

        public ModbusErrors.ModbusErrorCodes ReadTime(ushort address, ushort register, bool swap, ref DateTime time)
        {
            DateTime now = DateTime.MinValue;
            var result = this.Request(d => { now = d.Now; return ModbusErrors.ModbusErrorCodes.NOERROR; });
            if (result == ModbusErrors.ModbusErrorCodes.NOERROR)
            {
                time = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, DateTimeKind.Utc);
            }

            return result;
        }

        public ModbusErrors.ModbusErrorCodes WriteTime(ushort address, ushort register, bool swap, DateTime time)
        {
            return this.Request(d => { d.SetClock(time); return ModbusErrors.ModbusErrorCodes.NOERROR; });
        }

        /// <summary>Sends one request to the device on the open port and returns its status.</summary>
        protected ModbusErrors.ModbusErrorCodes Request(Func<SimulatedDevice, ModbusErrors.ModbusErrorCodes> request)
        {
            // The address argument of the public methods plays no part here: the request reaches
            // whatever device is attached to the open port, whereas a serial Modbus master sends
            // each frame to the unit with that address.
            SimulatedDevice device = this.Port.Device;
            if (device == null)
            {
                return ModbusErrors.ModbusErrorCodes.PORTNOTOPEN;
            }

            // An absent device gives TIMEOUT at once, without waiting out a read timeout or
            // retrying, which a serial master must do before it can tell that nothing answers.
            if (!device.Present)
            {
                return ModbusErrors.ModbusErrorCodes.TIMEOUT;
            }

            lock (device.SyncRoot)
            {
                var result = request(device);
                this.Port.ReportTraffic(8, 8, result.ToString());
                return result;
            }
        }

        protected void RaiseProgress(FileTransferState state, ulong current, ulong total)
        {
            this.OnXferProgressEvent?.Invoke(this, state, current, total);
        }

        protected static float WordsToFloat(ushort first, ushort second, bool swap)
        {
            uint bits = swap ? ((uint)second << 16) | first : ((uint)first << 16) | second;
            return BitConverter.ToSingle(BitConverter.GetBytes(bits), 0);
        }

        public static void FloatToWords(float value, out ushort high, out ushort low)
        {
            uint bits = BitConverter.ToUInt32(BitConverter.GetBytes(value), 0);
            high = (ushort)(bits >> 16);
            low = (ushort)bits;
        }
    }
}

namespace Modbus.Garlavia
{
    public static class Registers
    {
        /// <summary>The controller clock register.</summary>
        public const ushort ControllerTime = 40001;
    }
}
