/*
 * Connection payload carrying a program settings object as a read program template.
 */
using Modbus.Garlavia.FS950.ProgramSettings;

namespace Garlavia.Melmedor.FS950.Communications.Payloads
{
    public class ReadProgramTemplatePayload : FS950ConnectionPayloadBase 
    {
        public IProgramSettings InstProgramSettings { get; set; }
    }
}
