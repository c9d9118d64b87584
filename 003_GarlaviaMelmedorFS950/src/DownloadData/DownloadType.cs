/*
 * Names the kinds of download tasks, with None first, and whether a download covers all data or
 * only data since the last download.
 */
namespace Garlavia.Melmedor.FS950.DownloadData
{
    public enum DownloadTaskType
    {
        None,
        InstrumentDescriptor,
        ProgramSettings,
        GeneralSettings,
        MfgSettings,
        DataLog,
        EventLog,
        FileLog,
        AlarmLog,
        SampleLog
    }

    public enum DownloadType
    {
        DownloadAll,
        DownloadSinceLast
    }
}
