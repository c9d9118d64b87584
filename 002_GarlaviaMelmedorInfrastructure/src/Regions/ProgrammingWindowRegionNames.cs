/*
 * Holds the name of the programming window's main content region as one shared constant.
 */
namespace Garlavia.Melmedor.Infrastructure.Regions
{
    public static class ProgrammingWindowRegionNames
    {
        public const string MainContentRegion = "ProgrammingMainContentRegion";
    }
}
