/*
 * Opens the application's own dialogs; ShowPasswordDialog is given the valid password and returns
 * a bool result.
 */
namespace Garlavia.Melmedor.Infrastructure.Services
{
    public interface IApplicationDialogService
    {
        void ShowConnectInstrumentDialog(object owner);
        void ShowSettingsDialog(object owner);
        bool ShowPasswordDialog(object owner, string validPassword);
    }
}
