/*
 * Exposes where the logger's configuration and log file live, and lets the Prism logging Category
 * be read and changed at run time.
 */
using Microsoft.Practices.Prism.Logging;

namespace Garlavia.Melmedor.Infrastructure
{
    public interface IApplicationLogger
    {
        string ConfigurationFile { get; }
        string LogFilePath { get; }
        string LogFileName { get; }

        void SetLoggingCategory(Category category);
        Category GetLoggingCategory();
    }
}
