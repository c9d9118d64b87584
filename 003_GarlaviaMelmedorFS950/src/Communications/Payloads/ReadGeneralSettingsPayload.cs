/*
 * Connection payload carrying a general settings object as a read result.
 */
using Modbus.Garlavia.FS950.GeneralSettings;

namespace Garlavia.Melmedor.FS950.Communications.Payloads
{
    public class ReadGeneralSettingsPayload : FS950ConnectionPayloadBase
    {
        public IGeneralSettings GeneralProgramSettings { get; set; }
    }
}
