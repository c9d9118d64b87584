/*
 * Reboot choices; RebootOnly is zero, the default.
 */
namespace Garlavia.Melmedor.FL900.RebootLogger
{
    public enum RebootLoggerType
    {
        RebootOnly,
        RebootAndRestoreDefaults
    }
}
