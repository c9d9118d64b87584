using Microsoft.Practices.Prism.Events;
using Modbus.Garlavia.NBL;


namespace Garlavia.Melmedor.FL900.Events
{
    /// <summary>
    /// Prism event whose payload is the logger's NBLCustomSlaveID handed to each subscriber.
    /// </summary>
    public class LoggerInstrumentDescriptorUpdatedEvent : CompositePresentationEvent<NBLCustomSlaveID>
    {
    }
}
