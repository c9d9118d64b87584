/*
 * Opens the modem capture view in the main content region, but only after the user passes a
 * password dialog once. Execute asks the dialog service first and remembers success in a flag. It
 * then navigates through RegionHelper, which reports back to OnNavigationCompleted so that
 * failures are logged. Because the part is shared, the flag lives as long as this one instance, so
 * later executions skip the prompt.
 */
using System;
using System.ComponentModel.Composition;
using FSDataDesktop.Views;
using System.Text;
using System.Windows;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Garlavia.Melmedor.Infrastructure.Commands;
using Garlavia.Melmedor.Infrastructure.Regions;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure;
using ICommand = System.Windows.Input.ICommand;
namespace FSDataDesktop.Commands
{
    /// <summary>
    /// Exported as an ICommand under this contract name; the shared creation policy gives one
    /// instance per container, which is what lets _passwordEntered carry over between executions.
    /// </summary>
    [Export("MainView_ModemCaptureViewer", typeof(ICommand))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ShowModemCaptureViewCommand : CommandBase
    {
        private readonly ILoggerFacade _logger;
        private readonly IApplicationDialogService _applicationDialogService;
        /// <summary>
        /// Set only after a successful password dialog and never cleared in this class.
        /// </summary>
        private bool _passwordEntered;

        [ImportingConstructor]
        public ShowModemCaptureViewCommand(ILoggerFacade logger, IApplicationDialogService applicationDialogService)
        {
            if (logger == null)
                throw new ArgumentNullException("logger");
            if (applicationDialogService == null)
                throw new ArgumentNullException("applicationDialogService");
            _logger = logger;
            _applicationDialogService = applicationDialogService;
        }

        /// <summary>
        /// Logs failed navigation results.
        /// </summary>
        /// <param name="result">Result of the navigation.</param>
        private void OnNavigationCompleted(NavigationResult result)
        {
            // Only failed navigations are logged; successful ones are ignored.
            if (false == result.Result)
            {
                StringBuilder builder = new StringBuilder();

                builder.AppendFormat("Navigation failed '{0}'. ", result.Context.Uri);

                if (null != result.Error)
                {
                    builder.AppendFormat("Exception: {0}. ", result.Error);
                }

                _logger.Log(builder.ToString(), Category.Exception, Priority.High);
            }
        }

        #region ICommand

        /// <summary>
        /// Determines if a command can execute for a given parameter.
        /// </summary>
        /// <param name="parameter">Parameter to examine.</param>
        /// <returns>True.</returns>
        public override bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Executes the command with the given parameter.
        /// </summary>
        /// <param name="parameter">Parameter supplied to the command.</param>
        public override void Execute(object parameter)
        {
            // If not authenticated, display password dialog first
            if (!_passwordEntered)
            {
                // A false result leaves the flag unset and returns before navigating, so the next
                // Execute shows the dialog again.
                if (!_applicationDialogService.ShowPasswordDialog(Application.Current.MainWindow, "PASSWORD_PLACEHOLDER"))
                    return;
                _passwordEntered = true;
            }
            RegionHelper.LoadView("MainContentRegion", typeof(ModemCaptureView).FullName, OnNavigationCompleted);
        }

        #endregion // ICommand
    }
}
