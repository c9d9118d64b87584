/*
 * Holds the name of the report window's main content region as one shared constant.
 */
namespace Garlavia.Melmedor.Infrastructure.Regions
{
    public static class ReportWindowRegionNames
    {
        public const string MainContentRegion = "ReportsMainContentRegion";
    }
}
