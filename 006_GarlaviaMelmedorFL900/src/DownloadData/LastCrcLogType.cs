namespace Garlavia.Melmedor.FL900.DownloadData
{
    /// <summary>
    /// Enumeration indexes of the last downloaded log CRC's.
    /// </summary>
    public enum LastCrcLogType
    {
        /// <summary>
        /// Values 0 to 2 follow declaration order; reordering changes which index each log uses.
        /// </summary>
        EventLog,
        AlarmLog,
        SampleLog,
    }
}
