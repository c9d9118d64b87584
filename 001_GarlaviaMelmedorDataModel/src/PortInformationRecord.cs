/*
 * Pairs a port number with an optional connected sensor id, under a random Id taken from a new
 * Guid.
 */
using System;

namespace Garlavia.Melmedor.DataModel
{
    public class PortInformationRecord
    {
        public PortInformationRecord()
        {
            Id = BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0);
        }
        public long Id { get; set; }
        public byte PortNumber { get; set; }
        public short? ConnectedSensor { get; set; }
    }
}
