/*
 * Holds the name of the connect instrument dialog's main content region as one shared constant.
 */
namespace Garlavia.Melmedor.Infrastructure.Regions
{
    public static class ConnectInstrumentDialogRegionNames
    {
        public const string MainContentRegion = "ConnectInstrumentMainContentRegion";
    }
}
