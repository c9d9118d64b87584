/*
 * Reads a modem capture file with the external ModemCaptureFile reader and turns each record into
 * a ModemCaptureDataRecord, escaping line breaks in its data. MEF shares one instance under the
 * "FL900" contract, so every importer sees the same DataRecords.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Garlavia.Melmedor.Infrastructure.Services;

namespace Garlavia.Melmedor.MELNONOR.DataFiles
{
    [Export("FL900", typeof(IModemCaptureFileLoader))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ModemCaptureFileLoader : IModemCaptureFileLoader
    {
        
        public ModemCaptureFileLoader()
        {
            // DataRecords starts as an empty list, not null, before any load.
            Clear();
        }

        /// <summary>
        ///  list to hold all individual records in file.
        /// </summary>
        public List<ModemCaptureDataRecord> DataRecords { get; private set; }


        /// <summary>
        /// Let go of all loaded records.
        /// </summary>
        public void Clear()
        {
            DataRecords = new List<ModemCaptureDataRecord>();
        }

        public void LoadFromFile(string filename)
        {
            var modemCaptureFile = new Modbus.Garlavia.NBL.ModemDiagnostics.ModemCaptureFile();
            modemCaptureFile.LoadFromFile(filename);

            DataRecords = modemCaptureFile.Records.Select(x => new ModemCaptureDataRecord(x.Timestamp, x.FromModem, ReplaceChars(x.Data))).ToList();
        }

        private static string ReplaceChars(string data)
        {
            // Example: "OK\r\n" becomes the literal backslash text OK\r\n, so each record's data
            // stays on one line.
            return data.Replace("\r", "\\r").Replace("\n", "\\n");
        }

    }
}
