/*
 * Connection payload carrying an instrument descriptor object as a read result.
 */
using Modbus.Garlavia.FS950.InstrumentDescriptor;

namespace Garlavia.Melmedor.FS950.Communications.Payloads
{
    public class ReadInstrumentDescriptorPayload : FS950ConnectionPayloadBase 
    {
        public IInstrumentDescriptor InstrumentDescriptor { get; set; }
    }
}
