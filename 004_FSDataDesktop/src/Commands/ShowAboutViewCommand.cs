using System.ComponentModel.Composition;
using FSDataDesktop.Views;
using System.Text;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Garlavia.Melmedor.Infrastructure.Commands;
using Garlavia.Melmedor.Infrastructure.Regions;
using ICommand = System.Windows.Input.ICommand;
namespace FSDataDesktop.Commands
{
    /// <summary>
    /// Exported under this name for the main view, and it is always enabled.
    /// </summary>
    [Export("MainView_About", typeof(ICommand))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ShowAboutViewCommand : CommandBase
    {
        private readonly ILoggerFacade _logger;

        #region Constructors

        [ImportingConstructor]
        public ShowAboutViewCommand(ILoggerFacade logger)
        {
            _logger = logger;
        }

        #endregion // Constructors

        #region Private Methods

        /// <summary>
        /// Logs failed navigation results.
        /// </summary>
        /// <param name="result">Result of the navigation.</param>
        private void OnNavigationCompleted(NavigationResult result)
        {
            // Only failed navigations reach the log, with their URI and any exception.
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

        #endregion // Private Methods

        #region ICommand

        /// <summary>
        /// Determines if a command can execute for a given parameter.
        /// </summary>
        /// <param name="parameter">Parameter to examine.</param>
        /// <returns>True.</returns>
        public override bool CanExecute(object parameter)
        {
            // The About page does not depend on the connection state.
            return true;
        }

        /// <summary>
        /// Executes the command with the given parameter.
        /// </summary>
        /// <param name="parameter">Parameter supplied to the command.</param>
        public override void Execute(object parameter)
        {
            // Loads the About view into the main content region.
            RegionHelper.LoadView("MainContentRegion", typeof(AboutView).FullName, OnNavigationCompleted);
        }

        #endregion // ICommand
    }
}
