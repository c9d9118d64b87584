using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Garlavia.Melmedor.Infrastructure.ViewModels;

namespace Garlavia.Melmedor.Infrastructure.Dialogs.PasswordDialog
{
    /// <summary>
    /// Password Dialog View Model
    /// </summary>
    public class PasswordDialogViewModel : ViewModelBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="validPassword">the valid password</param>
        public PasswordDialogViewModel(string validPassword)
        {
            _enUsCultureInfo = CultureInfo.GetCultureInfo("en-US");

            _validPassword = validPassword;

            Logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();

            Logger.Log("Created PasswordDialogViewModel.", Category.Debug, Priority.None);
        }

        private ILoggerFacade Logger { get; set; }

        /// <summary>
        /// Gets if password validation is successful.
        /// </summary>
        public bool Successful { get; private set; }

        /// <summary>
        /// Gets the status message.
        /// </summary>
        public string StatusMessage
        {
            get { return _statusMessage; }
            private set
            {
                _statusMessage = value;
                OnPropertyChanged("StatusMessage");
            }
        }

        #region Disposable

        /// <summary>
        /// Dispose internals
        /// </summary>
        /// <param name="disposing">true when disposing is being requested</param>
        protected override void Dispose(bool disposing)
        {
            Logger.Log(string.Format(_enUsCultureInfo, "PasswordDialogViewModel.Dispose({0})", disposing), Category.Debug, Priority.None);

            base.Dispose(disposing);
        }
        #endregion

        #region Ok Command

        /// <summary>
        /// Gets the Ok command.
        /// </summary>
        public ICommand OkCommand
        {
            get { return _okCommand ?? (_okCommand = new DelegateCommand<object>(OnOkCommand)); }
        }

        /// <summary>
        /// Called when the Ok command is invoked.
        /// </summary>
        private void OnOkCommand(object parameter)
        {
            // The command parameter must be the PasswordBox; any other parameter throws here. The
            // box is passed instead of a bound string because PasswordBox.Password does not
            // support data binding.
            var pb = (PasswordBox)parameter;

            var passWord = pb.Password;
            // The comparison is exact and case-sensitive; a null valid password never matches,
            // since Password returns empty rather than null.
            Successful = (_validPassword == passWord);
            if (Successful == false)
            {
                // On failure the box is cleared and the dialog stays open for another try.
                StatusMessage = Properties.Resources.Infrastructure_Dialogs_PasswordDialog_PasswordDialogView_InvalidPassword_Text;
                pb.Password = string.Empty;
            }
            else
                DoCloseWindow();
        }
        #endregion

        #region Cancel Command
        /// <summary>
        /// Gets the Cancel command.
        /// </summary>
        public ICommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new DelegateCommand(OnCancelCommand)); }
        }

        /// <summary>
        /// Called when the Cancel command is invoked.
        /// </summary>
        private void OnCancelCommand()
        {
            // Cancel clears Successful explicitly, so an earlier successful state cannot remain
            // after cancelling.
            Successful = false;
            DoCloseWindow();
        }
        #endregion

        #region member variables
        private readonly IFormatProvider _enUsCultureInfo;
        private readonly string _validPassword;
        private string _statusMessage;
        private ICommand _okCommand;
        private ICommand _cancelCommand;
        #endregion
    }
}
