using Microsoft.Practices.Prism.Commands;

namespace Garlavia.Melmedor.Infrastructure
{
    /// <summary>
    /// Commands that any part registers into and the shell executes.
    /// </summary>
    public static class ApplicationCompositeCommands
    {
        /// <summary>
        /// Executed when the application shuts down.
        /// </summary>
        public static readonly CompositeCommand ApplicationShutdownCommand = new CompositeCommand();
    }
}
