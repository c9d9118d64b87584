/*
 * Connection payload pairing one diagnostic file log record with a byte port number and a
 * ProgramSettings object.
 */
using Modbus.Garlavia.FS950.FileLog;
using Modbus.Garlavia.FS950.ProgramSettings;

namespace Garlavia.Melmedor.FS950.Communications.Payloads
{
    public class ReadSensorDiagnosticPayload : FS950ConnectionPayloadBase 
    {
        public IFileLogRecord DiagRecord { get; set; }

        public byte PortNumber { get; set; }

        public ProgramSettings ProgramSettings { get; set; }
    }
}
