/*
 * Connection payload carrying which kind of stored data to clear.
 */
using Garlavia.Melmedor.FS950.ClearData;

namespace Garlavia.Melmedor.FS950.Communications.Payloads
{
    public class ClearDataPayload : FS950ConnectionPayloadBase 
    {
        public ClearDataType ClearDataType { get; set; }
    }
}
