/*
 * Holds the name of the shell window's main content region as one shared constant.
 */
namespace Garlavia.Melmedor.Infrastructure
{
    public static class ShellWindowRegionNames
    {
        public const string MainContentRegion = "MainContentRegion";
    }
}
