/*
 * Closes the application's main window on Execute; CanExecute always returns true, so the command
 * is never disabled.
 */
using System.Windows;

namespace Garlavia.Melmedor.Infrastructure.Commands {
    public class ExitAppCommand : CommandBase {
        public override bool CanExecute(object parameter) {
            return true;
        }

        public override void Execute(object parameter) {
            Application.Current.MainWindow.Close();
        }
    }
}
