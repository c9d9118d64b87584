/*
 * Keeps the last-download CRCs as text entries in the shared application settings, keyed by serial
 * number and log type. GetCrc parses an entry back, SetCrc writes one, and nothing is persisted
 * until SaveChanges. MEF exports one shared instance.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using Garlavia.Melmedor.Infrastructure.Services.ApplicationSettings;

namespace Garlavia.Melmedor.FL900.DownloadData
{
    /// <summary>
    /// The last-download CRCs, kept per instrument serial number and log type in the application
    /// settings ("FL900LastCrc_{serial}_{log}").
    /// </summary>
    [Export(typeof(ILastDownloadCrcs))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class LastDownloadCrcs : ILastDownloadCrcs
    {
        private readonly IApplicationSettings _applicationSettings;

        [ImportingConstructor]
        public LastDownloadCrcs(IApplicationSettings applicationSettings)
        {
            _applicationSettings = applicationSettings;
        }

        public UInt32? GetCrc(string instrumentSerialNumber, LastCrcLogType logType)
        {
            var key = Key(instrumentSerialNumber, logType);
            UInt32 crc;
            // Only plain decimal digits parse under NumberStyles.None. A missing or unparsable
            // entry, including the empty text SetCrc writes for a null CRC, gives null.
            if (_applicationSettings.SettingExists(key) && UInt32.TryParse(_applicationSettings[key], NumberStyles.None, CultureInfo.InvariantCulture, out crc))
            {
                return crc;
            }

            return null;
        }

        public void SetCrc(string instrumentSerialNumber, LastCrcLogType logType, UInt32? crc)
        {
            _applicationSettings[Key(instrumentSerialNumber, logType)] = crc.HasValue ? crc.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;
        }

        /// <summary>
        /// Writes every pending SetCrc change to storage in one step.
        /// </summary>
        public void SaveChanges()
        {
            _applicationSettings.SaveSettings();
        }

        private static string Key(string instrumentSerialNumber, LastCrcLogType logType)
        {
            return string.Format(CultureInfo.InvariantCulture, "FL900LastCrc_{0}_{1}", instrumentSerialNumber, logType);
        }
    }
}
