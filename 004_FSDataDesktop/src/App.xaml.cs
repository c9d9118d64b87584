/*
 * Runs the base WPF startup first, then starts a new Bootstrapper to start the application.
 */
using System.Windows;

namespace FSDataDesktop
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            new Bootstrapper().Run();
        }
    }
}
