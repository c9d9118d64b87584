/*
 * View model for a dialog whose only action is closing it. Its close command is built lazily on
 * first access, kept in a field, and hands off to the base class's window-closing routine.
 */
using Microsoft.Practices.Prism.Commands;
using Garlavia.Melmedor.Infrastructure.ViewModels;

namespace Garlavia.Melmedor.FS950.Dialogs.BL9000
{
    public class BubblerSensorOffsetDialogViewModel : ViewModelBase
    {
        #region Public Commands

        private DelegateCommand _closeCommand;

        public DelegateCommand CloseCommand
        {
            get { return _closeCommand ?? (_closeCommand = new DelegateCommand(OnCloseCommand)); }
        }

        private void OnCloseCommand()
        {
            DoCloseWindow();
        }

        #endregion
    }
}
