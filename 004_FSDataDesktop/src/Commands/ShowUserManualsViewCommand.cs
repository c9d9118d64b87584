/*
 * Navigation command that puts the user manuals view into the shell's main content region whenever
 * invoked, and logs a failed navigation at high priority. It depends on no connection state, so it
 * can always execute.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Logging;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Commands;
using Garlavia.Melmedor.Infrastructure.Regions;
using FSDataDesktop.Views;

namespace FSDataDesktop.Commands
{
    /// <summary>
    /// Shared export keyed by name, so every consumer importing this contract gets the same
    /// instance.
    /// </summary>
    [Export("MainView_UserManuals", typeof(System.Windows.Input.ICommand))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ShowUserManualsViewCommand : CommandBase
    {
        #region Fields
        
        private readonly ILoggerFacade _logger;
        
        #endregion

        [ImportingConstructor]
        public ShowUserManualsViewCommand(ILoggerFacade logger)
        {
            _logger = logger;
        }

        #region Event Handlers

        /// <summary>
        /// Successful navigations do nothing. A failure logs the URI and, if Error is not null, the
        /// exception text.
        /// </summary>
        private void OnNavigationCompleted(NavigationResult result)
        {
            if (result.Result == false)
            {
                var sb = new StringBuilder();
                sb.AppendFormat("Navigation failed '{0}'. ", result.Context.Uri);
                if (result.Error != null)
                    sb.AppendFormat("Exception: {0}. ", result.Error);

                _logger.Log(sb.ToString(), Category.Exception, Priority.High);
            }
        }

        #endregion

        public override bool CanExecute(object parameter)
        {
            return true;
        }

        public override void Execute(object parameter)
        {
            RegionHelper.LoadView(ShellWindowRegionNames.MainContentRegion, typeof(UserManualsView).FullName, OnNavigationCompleted);
        }
    }
}
