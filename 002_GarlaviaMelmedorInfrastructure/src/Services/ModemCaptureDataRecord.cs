using System;

namespace Garlavia.Melmedor.Infrastructure.Services
{
    /// <summary>
    /// One entry of a modem capture file: when it was captured, which side sent it, and the text.
    /// </summary>
    public class ModemCaptureDataRecord
    {
        public ModemCaptureDataRecord(DateTime timestamp, bool fromModem, string data)
        {
            Timestamp = timestamp;
            FromModem = fromModem;
            Data = data;
        }

        public DateTime Timestamp { get; private set; }

        public bool FromModem { get; private set; }

        public string Data { get; private set; }
    }
}
