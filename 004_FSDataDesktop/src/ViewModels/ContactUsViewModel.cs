namespace FSDataDesktop.ViewModels
{
    using System;
    using System.ComponentModel.Composition;

    using Garlavia.Melmedor.Infrastructure.Commands;
    using Garlavia.Melmedor.Infrastructure.ViewModels;
    using Microsoft.Practices.Prism.Logging;

    /// <summary>
    /// Represents a view-model for an "ContactUs" container view.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ContactUsViewModel : ActiveViewModelBase
    {
        /// <summary>
        /// The logger facade that provides logging services, imported by MEF.
        /// </summary>
        private readonly ILoggerFacade _logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactUsViewModel"/> class.
        /// </summary>
        /// <param name="logger">The <see cref="ILoggerFacade"/> that is imported by MEF.</param>
        [ImportingConstructor]
        public ContactUsViewModel(ILoggerFacade logger)
        {
            this._logger = logger;

            // The hyperlink command is created once per instance, and this view-model is shared.
            this.DoHyperLink = new ExecHyperLinkCommand();
        }

        /// <summary>
        /// Gets the ID of the view for this viewModel.
        /// </summary>
        public override string ViewId
        {
            get { return "MainView_ContactUs"; }
        }

        /// <summary>
        /// Gets the name of the view for this viewmodel.
        /// </summary>
        public override string ViewName
        {
            get
            {
                return Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Views_ShellView_ContactUsMainViewTitle;
            }
        }

        /// <summary>
        /// The view binds to this to open links; it is never replaced after construction.
        /// </summary>
        public ExecHyperLinkCommand DoHyperLink { get; private set; }

        /// <summary>
        /// Method that is called when is Active property changed.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnIsActiveChanged(EventArgs e)
        {
            // Only ArgumentNullException is caught; other logger failures propagate.
            try
            {
                this._logger.Log(
                    (IsActive
                        ? "ContactUsViewModel activated"
                        : "ContactUsViewModel deactivated"),
                    Category.Debug,
                    Priority.None);
            }
            catch (ArgumentNullException ex)
            {
                this._logger.Log(ex.ToString(), Category.Exception, Priority.High);
            }
            finally
            {
                // Runs whether or not logging failed, telling bindings that all properties may
                // have changed.
                this.OnPropertyChanged();
            }
        }
    }

}
