/*
 * Each Show method builds a dialog window and its view model. The shared ShowDialog links the view
 * model's close request to that window and blocks until the window closes. The settings and
 * password view models are disposed here once their dialogs return, and the password result is
 * read from the view model afterwards.
 */
using System.ComponentModel.Composition;
using System.Windows;
using Garlavia.Melmedor.Infrastructure.Dialogs.ApplicationSettings;
using Garlavia.Melmedor.Infrastructure.Dialogs.ConnectInstrument;
using Garlavia.Melmedor.Infrastructure.Dialogs.PasswordDialog;
using Garlavia.Melmedor.Infrastructure.ViewModels;

namespace Garlavia.Melmedor.Infrastructure.Services
{
    /// <summary>
    /// Opens the application's own dialogs modally over the given owner window; each dialog closes
    /// when its view model asks to.
    /// </summary>
    [Export(typeof(IApplicationDialogService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ApplicationDialogService : IApplicationDialogService
    {
        public void ShowConnectInstrumentDialog(object owner)
        {
            // The view disposes its view model when it closes.
            var view = new ConnectInstrumentDialogView { ViewModel = new ConnectInstrumentDialogViewModel() };
            ShowDialog(view, view.ViewModel, owner);
        }

        public void ShowSettingsDialog(object owner)
        {
            var viewModel = new ApplicationSettingsDialogViewModel();
            ShowDialog(new ApplicationSettingsDialogView { ViewModel = viewModel }, viewModel, owner);
            viewModel.Dispose();
        }

        public bool ShowPasswordDialog(object owner, string validPassword)
        {
            var viewModel = new PasswordDialogViewModel(validPassword);
            // This view gets its view model through DataContext rather than through a ViewModel
            // property.
            ShowDialog(new PasswordDialogView { DataContext = viewModel }, viewModel, owner);
            viewModel.Dispose();
            return viewModel.Successful;
        }

        private static void ShowDialog(Window window, ViewModelBase viewModel, object owner)
        {
            viewModel.CloseWindowEvent += (sender, e) => window.Close();
            // An owner that is not a Window leaves the dialog with no owner.
            window.Owner = owner as Window;
            // The caller's next lines, such as Dispose, run only after the user closes the window.
            window.ShowDialog();
        }
    }
}
