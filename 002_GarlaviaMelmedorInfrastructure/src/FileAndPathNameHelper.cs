using System.IO;
using System.Linq;

namespace Garlavia.Melmedor.Infrastructure
{
    public static class FileAndPathNameHelper
    {
        // The characters Windows forbids in a file name, whatever the platform reports.
        private static readonly char[] InvalidFileNameChars =
            Path.GetInvalidFileNameChars().Union(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }).ToArray();

        /// <summary>
        /// Makes a file name from any text (a site id, say) by replacing each character that a file
        /// name cannot hold with the replacement; for example "A/B" with '%' gives "A%B".
        /// </summary>
        public static string StringToFileName(this string name, char replacement)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }

            return new string(name.Select(c => InvalidFileNameChars.Contains(c) ? replacement : c).ToArray());
        }
    }
}
