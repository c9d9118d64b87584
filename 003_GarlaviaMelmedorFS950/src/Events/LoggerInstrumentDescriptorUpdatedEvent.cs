/*
 * Prism event with no members of its own; subscribers receive an IInstrumentDescriptor payload.
 */
using Microsoft.Practices.Prism.Events;
using Modbus.Garlavia.FS950.InstrumentDescriptor;


namespace Garlavia.Melmedor.FS950.Events
{
    public class LoggerInstrumentDescriptorUpdatedEvent : CompositePresentationEvent<IInstrumentDescriptor>
    {
    }
}
