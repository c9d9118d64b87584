/*
 * Connection payload carrying an Mfg settings object as a read result.
 */
using Modbus.Garlavia.FS950.MfgSettings;

namespace Garlavia.Melmedor.FS950.Communications.Payloads
{
    public class ReadMfgSettingsPayload : FS950ConnectionPayloadBase 
    {
        public IMfgSettings MfgProgramSettings { get; set; }
    }
}
