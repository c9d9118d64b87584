using System;
using System.ComponentModel.Composition;
using FSDataDesktop.Views;
using System.Text;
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
    /// Exported under this name for the main view and shared, and it tracks the connection state.
    /// </summary>
    [Export("MainView_Instrument", typeof(ICommand))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ShowInstrumentViewCommand : CommandBase, IWeakEventListener
    {
        private readonly ILoggerFacade _logger;
        private readonly IInstrumentConnectionManager _instrumentConnectionManager;

        #region Constructors

        [ImportingConstructor]
        public ShowInstrumentViewCommand(ILoggerFacade logger)
        {
            _logger = logger;
            // The manager comes from the service locator, not from injection.
            _instrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();
            // The weak listener keeps the manager from holding this shared command alive, and the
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
            // Only failed navigations are logged, with their URI and any exception.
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
        /// <returns>True unless the connected instrument does not support the instrument view.</returns>
        public override bool CanExecute(object parameter)
        {
            var canExecute = true;
            // While disconnected the view is always allowed, and once connected the selected
            // driver decides.
            if (_instrumentConnectionManager.ConnectState == ConnectState.Connected)
                canExecute = _instrumentConnectionManager.SelectedDriver.IsInstrumentViewSupported;
            return canExecute;
        }

        /// <summary>
        /// Executes the command with the given parameter.
        /// </summary>
        /// <param name="parameter">Parameter supplied to the command.</param>
        public override void Execute(object parameter)
        {
            // Loads the instrument view into the main content region.
            RegionHelper.LoadView("MainContentRegion", typeof(InstrumentView).FullName, OnNavigationCompleted);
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
                    // A null or empty name means every property may have changed, so CanExecute is
                    // re-queried.
                    case null:
                    case "":
                    case "ConnectState":
                    // The ConnectState changed, raise the can execute changed property for this command
                    RaiseCanExecuteChanged();
                    break;
                }

                // Any change on the manager counts as handled.
                return true;
            }

            return false;
        }

        #endregion // IWeakEventListener Implementation
    }
}
