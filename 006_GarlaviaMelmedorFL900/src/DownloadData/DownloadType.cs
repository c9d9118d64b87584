/*
 * Download scope choices; DownloadAll is zero, the default.
 */
namespace Garlavia.Melmedor.FL900.DownloadData
{
    public enum DownloadType
    {
        DownloadAll,
        DownloadSinceLast,
    }
}
