/*
 * Navigation command that shows the software updates view in the shell's main content region, but
 * only while the instrument is disconnected. It keeps a weak PropertyChanged subscription on the
 * connection manager, so that a ConnectState change raises CanExecuteChanged. Dispose removes the
 * subscription, and failed navigations are written to the log.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Commands;
using Garlavia.Melmedor.Infrastructure.Regions;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using FSDataDesktop.Views;

namespace FSDataDesktop.Commands
{
    /// <summary>
    /// A shared export, so the subscription below is made once per container rather than once per
    /// consumer.
    /// </summary>
    [Export("MainView_SoftwareUpdates", typeof(System.Windows.Input.ICommand))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ShowSoftwareUpdatesViewCommand : CommandBase, System.Windows.IWeakEventListener
    {
        #region Fields
        
        private readonly ILoggerFacade _logger;
        private readonly IInstrumentConnectionManager _instrumentConnectionManager;
        
        #endregion

        [ImportingConstructor]
        public ShowSoftwareUpdatesViewCommand(ILoggerFacade logger, IInstrumentConnectionManager instrumentConnectionManager)
        {
            _logger = logger;
            _instrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();
            // Passing string.Empty registers for all property names, and the weak listener does
            // not keep this command reachable from the manager.
            PropertyChangedEventManager.AddListener(_instrumentConnectionManager, this, string.Empty);
        }

        #region Event Handlers

        /// <summary>
        /// Logs only when Result is false. For example, a failed load yields "Navigation failed
        /// '&lt;uri&gt;'. " followed by "Exception: &lt;error&gt;. " if an error was attached.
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

        protected override void Dispose(bool disposing)
        {
            // The guard keeps a repeated Dispose from unsubscribing twice, and base.Dispose is
            // always called afterwards.
            if (!base.Disposed)
            {
                if (disposing)
                {
                    // Unsubscribe from any events.
                    PropertyChangedEventManager.RemoveListener(_instrumentConnectionManager, this, string.Empty);
                }
            }
            base.Dispose(disposing);
        }

        public override bool CanExecute(object parameter)
        {
            // True only for Disconnected, and every other connection state disables the command.
            return (_instrumentConnectionManager.ConnectState == ConnectState.Disconnected);
        }

        public override void Execute(object parameter)
        {
            RegionHelper.LoadView(ShellWindowRegionNames.MainContentRegion, typeof(SoftwareUpdatesView).FullName, OnNavigationCompleted);
        }

        #region IWeakEventListener Members

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var args = e as PropertyChangedEventArgs;
            // Events without PropertyChangedEventArgs are reported as not handled.
            if (args == null)
                return false;

            if (sender is IInstrumentConnectionManager)
            {
                // A null or empty name (every property changed) and "ConnectState" trigger a
                // re-query. Any other name from the manager is still reported as handled.
                switch (args.PropertyName)
                {
                    case null:
                    case "":   // nothing specified .. all properties changed
                    case "ConnectState":
                        RaiseCanExecuteChanged();
                        break;
                }
                return true;
            }
            return false;
        }

        #endregion
    }
}
