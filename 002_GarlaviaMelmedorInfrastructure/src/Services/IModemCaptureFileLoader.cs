/*
 * Loads a modem capture file into the DataRecords list, with Clear to reset it.
 */
using System.Collections.Generic;

namespace Garlavia.Melmedor.Infrastructure.Services
{
    public interface IModemCaptureFileLoader 
    {
        List<ModemCaptureDataRecord> DataRecords { get; }

        void Clear();
        void LoadFromFile(string filename);
    }
}
