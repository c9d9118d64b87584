/*
 * Download step names; None is zero and so the default value.
 */
namespace Garlavia.Melmedor.FL900.DownloadData
{
    public enum DownloadTaskType
    {
        None,

        DownloadInstrumentDescriptor,
        DownloadProgramSettings,
        DownloadDataLog,
        DownloadEventLog,
        DownloadSensorDiagnostics,
        DownloadAlarmLog,
        DownloadSampleLog,
    }
}
