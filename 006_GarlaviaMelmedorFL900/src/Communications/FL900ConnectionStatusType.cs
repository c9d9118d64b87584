/*
 * Connection states; Disconnected is zero, so it is a new field's default.
 */
namespace Garlavia.Melmedor.FL900.Communications
{
    public enum FL900ConnectionStatusType
    {
        Disconnected,
        Connecting,
        Disconnecting,
        Idle,

        ReadingFile,
        WritingFile,
        DownloadingData,
    }
}
