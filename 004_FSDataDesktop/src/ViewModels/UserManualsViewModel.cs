namespace FSDataDesktop.ViewModels
{
    using System;
    using System.ComponentModel.Composition;

    using Garlavia.Melmedor.Infrastructure.ViewModels;

    using Microsoft.Practices.Prism.Logging;
    
    /// <summary>
    /// Represents a view-model for an user manuals container view
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class UserManualsViewModel : ActiveViewModelBase
    {
        /// <summary>
        /// The logger facade that provides logging services, imported by MEF
        /// </summary>
        private readonly ILoggerFacade _logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserManualsViewModel"/> class
        /// </summary>
        /// <param name="logger">The <see cref="ILoggerFacade"/> that is imported by MEF</param>
        [ImportingConstructor]
        public UserManualsViewModel(ILoggerFacade logger)
        {
            // Unlike the other view-models, a null logger is accepted here and fails only on first
            // use.
            _logger = logger;
        }

        /// <summary>
        /// Gets the ID of the view for this viewModel
        /// </summary>
        public override string ViewId
        {
            get { return "MainView_UserManuals"; }
        }

        /// <summary>
        /// Gets the name of the view for this viewmodel
        /// </summary>
        public override string ViewName
        {
            get { return Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Views_ShellView_UserManualsMenuTitle; }
        }

        /// <summary>
        /// Method that is called when is Active property changed
        /// </summary>
        /// <param name="e">The event data</param>
        protected override void OnIsActiveChanged(EventArgs e)
        {
            // Only ArgumentNullException is caught; any other exception from the logger propagates
            // after the finally.
            try
            {
                _logger.Log((IsActive ? "UserManualsViewModel activated" : "UserManualsViewModel deactivated"), Category.Debug, Priority.None);
            }
            catch (ArgumentNullException ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
            }
            finally
            {
                // Raised with no property name, so bound views refresh every property on both
                // activation and deactivation.
                OnPropertyChanged();
            }
        }
    }
}
