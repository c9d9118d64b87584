/*
 * Holds the name string of the main FL900 content region.
 */
namespace Garlavia.Melmedor.FL900
{
    public static class RegionNames
    {
        public const string MainContentRegion = "MainContentRegionFL900";
    }
}
