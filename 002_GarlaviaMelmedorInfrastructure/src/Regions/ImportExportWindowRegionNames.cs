/*
 * Holds the name of the import-export window's main content region as one shared constant.
 */
namespace Garlavia.Melmedor.Infrastructure.Regions
{
    public static class ImportExportWindowRegionNames
    {
        public const string MainContentRegion = "ImportExportMainContentRegion";
    }
}
