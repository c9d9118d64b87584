/*
 * Connection payload holding an instrument time and the site file contents for a data download.
 */
using System;
using Modbus.Garlavia.FS950.SiteFile;

namespace Garlavia.Melmedor.FS950.Communications.Payloads
{
    public class DownloadDataPayload : FS950ConnectionPayloadBase 
    {
        public DateTime InstrumentTime { get; set; }
        public ISiteFile SiteFileContents { get; set; }
    }
}
