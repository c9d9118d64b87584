using System;

namespace Garlavia.Melmedor.FL900.DownloadData
{
    /// <summary>
    /// Interface for retrieving and saving the CRC of the last Event, Alarm, and Sample Logs
    /// successfully read for an instrument.
    /// </summary>
    public interface ILastDownloadCrcs
    {
        /// <summary>
        /// Retrieves the CRC of the last specified log file read for the specified instrument.
        /// </summary>
        /// <param name="instrumentSerialNumber">Instrument Serial Number</param>
        /// <param name="logType">Log type</param>
        /// <returns>CRC of last read file, or null if the log type has not previously been read.</returns>
        UInt32? GetCrc(string instrumentSerialNumber, LastCrcLogType logType);

        /// <summary>
        /// Saves the CRC of the last specified log file read for the specified instrument.
        /// </summary>
        /// <param name="instrumentSerialNumber">Instrument Serial Number</param>
        /// <param name="logType">Log type</param>
        /// <param name="crc">CRC of last read file</param>
        void SetCrc(string instrumentSerialNumber, LastCrcLogType logType, UInt32? crc);

        /// <summary>
        /// Saves downloaded CRC's to the database.
        /// </summary>
        void SaveChanges();
    }
}
