using System;
using System.ComponentModel.Composition;
using FSDataDesktop.Views;
using System.Text;
using System.Windows;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Garlavia.Melmedor.Infrastructure.Commands;
using Garlavia.Melmedor.Infrastructure.Regions;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.ServiceLocation;
using System.ComponentModel;
using EventArgs = System.EventArgs;
using ICommand = System.Windows.Input.ICommand;
using IWeakEventListener = System.Windows.IWeakEventListener;
namespace FSDataDesktop.Commands
{
    /// <summary>
    /// The main view finds this command by this export name, and one instance is shared.
    /// </summary>
    [Export("MainView_ImportExport", typeof(ICommand))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ShowImportExportViewCommand : CommandBase, IWeakEventListener
    {
        private readonly ILoggerFacade _logger;
        private readonly IInstrumentConnectionManager _instrumentConnectionManager;

        #region Constructors

        [ImportingConstructor]
        public ShowImportExportViewCommand(ILoggerFacade logger, IInstrumentConnectionManager instrumentConnectionManager)
        {
            _logger = logger;
            // The manager comes from the service locator, and the injected one is not used.
            _instrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();
            // A weak listener keeps this shared command from holding the manager alive, and the
            // empty name subscribes to every property.
            PropertyChangedEventManager.AddListener(_instrumentConnectionManager, this, string.Empty);
        }

        #endregion // Constructors

        #region Private Methods

        /// <summary>
        /// Logs failed navigation results.
        /// </summary>
        /// <param name="result">Result of the navigation.</param>
        private void OnNavigationCompleted(NavigationResult result)
        {
            // Only failures are logged, and a successful navigation does nothing here.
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

        /// <summary>
        /// Removes the weak listener once, before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    // Get rid of managed objects here
                    PropertyChangedEventManager.RemoveListener(_instrumentConnectionManager, this, string.Empty);
                }
            }

            // Let the base class do any disposal work now
            base.Dispose(disposing);
        }
        #endregion // Private Methods

        #region ICommand

        /// <summary>
        /// Determines if a command can execute for a given parameter.
        /// </summary>
        /// <param name="parameter">Parameter to examine.</param>
        /// <returns>True when no instrument is connected.</returns>
        public override bool CanExecute(object parameter)
        {
            // Import and export is offered only while no instrument is connected.
            return (_instrumentConnectionManager.ConnectState == ConnectState.Disconnected);
        }

        /// <summary>
        /// Executes the command with the given parameter.
        /// </summary>
        /// <param name="parameter">Parameter supplied to the command.</param>
        public override void Execute(object parameter)
        {
            // Loads the view into the main content region, and any failure is only logged.
            RegionHelper.LoadView("MainContentRegion", typeof(ImportExportView).FullName, OnNavigationCompleted);
        }

        #endregion // ICommand

        #region IWeakEventListener Implementation

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Inspect the type of event
            PropertyChangedEventArgs propertyChangedEventArgs = e as PropertyChangedEventArgs;
            // Returning false tells the manager this event was not handled.
            if (propertyChangedEventArgs == null)
                return false;

            // Handle the case where an IInstrumentConnectionManager gets one of its properties changed
            if (sender is IInstrumentConnectionManager)
            {
                switch (propertyChangedEventArgs.PropertyName)
                {
                    // A null or empty name means every property may have changed, so it counts as
                    // a ConnectState change as well.
                    case null:
                    case "":
                    case "ConnectState":
                    // The connect state changed, raise the can execute changed property for this command
                    RaiseCanExecuteChanged();
                    break;
                }

                // Any change on the manager counts as handled, even when it needs no refresh.
                return true;
            }

            return false;
        }

        #endregion // IWeakEventListener Implementation
    }
}
