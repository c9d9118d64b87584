/*
 * Backs the instrument tools view as a single shared MEF export and tells it whether to prompt for
 * an instrument connection. The constructor registers a weak property-change listener on the
 * connection manager, and ReceiveWeakEvent turns connection-state changes into a
 * ShowConnectMessage notification. Dispose removes that listener. Each activation change is logged
 * and then raises a change notification for every property.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Microsoft.Practices.Prism.Logging;

namespace FSDataDesktop.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class InstrumentToolsViewModel : ActiveViewModelBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="logger">The logger implementation instance provided via constructor injection.</param>
        [ImportingConstructor]
        public InstrumentToolsViewModel(ILoggerFacade logger, IInstrumentConnectionManager instrumentConnectionManager)
        {
            AppLogger = logger;
            InstrumentConnectionManager = instrumentConnectionManager;
            // The weak-event manager lets the connection manager notify this view model without
            // holding it alive; an empty property name subscribes to every property change.
            PropertyChangedEventManager.AddListener(InstrumentConnectionManager, this, String.Empty);
        }

        private ILoggerFacade AppLogger { get; set; }

        /// <summary>
        /// Gets the view identifier.
        /// </summary>
        /// <value>
        /// The view identifier is used to differentiate between different user interface views.
        /// </value>
        public override string ViewId
        {
            get
            {
                return "MainView_InstrumentTools";
            }
        }

        /// <summary>
        /// Gets the name of the view.
        /// </summary>
        /// <value>
        /// The name of the view is used to display the information to the user.
        /// </value>
        public override string ViewName
        {
            get { return Resources.FSDataDesktop_Views_ShellView_InstrumentToolsMainViewTitle; }
        }

        public IInstrumentConnectionManager InstrumentConnectionManager { get; private set; }

        public bool ShowConnectMessage
        {
            // True only while the manager reports no instrument; any other connect state hides the
            // prompt.
            get { return InstrumentConnectionManager.ConnectState == ConnectState.NoInstrument; }
        }

        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    // The listener is removed only on the first explicit dispose; repeat calls or
                    // finalizer-driven calls skip it and go straight to the base class.
                    PropertyChangedEventManager.RemoveListener(InstrumentConnectionManager, this, String.Empty);
                }
            }
            base.Dispose(disposing);
        }

        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Anything other than a property-change notification is reported as unhandled by
            // returning false.
            var args = e as PropertyChangedEventArgs;
            if (args == null)
                return false;
            if (sender is IInstrumentConnectionManager)
            {
                switch (args.PropertyName)
                {
                    // A null or empty property name means every property may have changed, so it
                    // is treated like a ConnectState change.
                    case null:
                    case "":
                    case "ConnectState":
                        OnPropertyChanged("ShowConnectMessage");
                        break;
                }
                // Other property names from the manager are accepted without raising anything.
                return true;
            }

            return true;
        }

        protected override void OnIsActiveChanged(EventArgs e)
        {
            try
            {
                AppLogger.Log((base.IsActive ? "InstrumentToolsViewModel activated" : "InstrumentToolsViewModel deactivated"), Category.Debug, Priority.None);
            }
            catch (ArgumentNullException argNullExc)
            {
                AppLogger.Log(argNullExc.ToString(), Category.Exception, Priority.High);
            }
            finally
            {
                // A null property name makes bindings re-read every property, and being in finally
                // it runs even when logging threw.
                OnPropertyChanged(null);
            }

        }

    }
}
