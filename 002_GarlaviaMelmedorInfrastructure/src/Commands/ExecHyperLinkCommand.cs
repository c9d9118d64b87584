using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

namespace Garlavia.Melmedor.Infrastructure.Commands {

    /// <summary>
    /// Opens a link to a specified Uri.
    /// </summary>
    public class ExecHyperLinkCommand : DelegateCommand<Uri> {
        #region Private data members

        /// <summary>
        /// Static because the static handlers use them; each constructor overwrites them, so
        /// LinkExecute needs at least one instance built first.
        /// </summary>
        private static ILoggerFacade _logger;
        private static ICommonDialogService _commonDlg;

        #endregion

        #region Constructors

        //Create a Delegate Command with the methods that are to be implemented which contain just basic routine.
        public ExecHyperLinkCommand()
            : base(LinkExecute, LinkCanExecute) {
            _commonDlg = ServiceLocator.Current.GetInstance<ICommonDialogService>();
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
        }

        #endregion

        #region Methods

        public static Window GetTopWindow() {
            // Takes the last window in the application's Windows collection; throws if there are
            // none.
            return Application.Current.Windows.OfType<Window>().Last();
        }

        /// <summary>
        /// Determines if execution of the specified Uri execution can happen.
        /// </summary>
        /// <param name="parameter">Parameter. Not used for anything.</param>
        /// <returns></returns>
        public static bool LinkCanExecute(object parameter) {
            return true;
        }

        /// <summary>
        /// Executes the process of displaying the specified link.
        /// </summary>
        /// <param name="uri">Uri of the link to display.</param>
        public static void LinkExecute(Uri uri) {
            try {
                // Passes the URI string to the shell so the default handler opens it; a null uri
                // also lands in the catch.
                Process.Start(uri.ToString());
            } catch (Exception ex) {
                _logger.Log(ex.ToString(), Category.Exception, Priority.Medium);

                string errorTitle = Resources.Infrastructure_Commands_ExecHyperLinkCommand_LinkExecute_Title;
                string errorMsg = Resources.Infrastructure_Commands_ExecHyperLinkCommand_LinkExecute_Msg;
                // Failures are logged and shown to the user, never rethrown.
                _commonDlg.ShowMessageBox(GetTopWindow(), errorMsg, errorTitle, MessageBoxImage.Asterisk);
            }
        }
        #endregion
    }
}
