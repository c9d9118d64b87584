/*
 * Base for calculator dialogs bound to an FL900 connection. It takes the logger and connection
 * from ServiceLocator and listens weakly to every PropertyChanged of the connection, closing the
 * window once ConnectState becomes Disconnected. A one-second DispatcherTimer counts seconds for
 * StatusTimerValue while derived classes switch it through StatusTimerIsEnabled. Dispose removes
 * the connection listener.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Threading;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Garlavia.Melmedor.FL900.Communications;
using Garlavia.Melmedor.FL900.Programming;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

namespace Garlavia.Melmedor.FL900.Dialogs
{
	public class CalcDialogViewModelBase : ViewModelBase
	{
		/// <summary>
		/// A fixed en-US culture that derived classes can use for formatting and parsing, whatever
		/// the machine's locale.
		/// </summary>
		protected readonly IFormatProvider EnUsCulture;

		public CalcDialogViewModelBase(SensorPortManager sensorPortManager)
		{
			SensorPortMgr = sensorPortManager;
			EnUsCulture = CultureInfo.GetCultureInfo("en-US");

			AppLogger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
			FL900Connection = ServiceLocator.Current.GetInstance<IFL900Connection>();

			// An empty property name subscribes to every property change; ReceiveWeakEvent picks
			// out ConnectState. The weak listener does not keep this view model alive through the
			// connection.
			PropertyChangedEventManager.AddListener(FL900Connection, this, string.Empty);

			// A DispatcherTimer ticks on the dispatcher of the thread that creates it, so this
			// view model is expected to be built on the UI thread.
			Timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
			Timer.Tick += TimerTick;
		}

		protected ILoggerFacade AppLogger { get; private set; }
		protected IFL900Connection FL900Connection { get; private set; }
		protected SensorPortManager SensorPortMgr { get; private set; }

		private string _statusText;
		private readonly object _statusTextLock = new object();

		public string StatusText
		{
			get
			{
				// The lock covers only reading and writing the field.
				lock (_statusTextLock)
				{
					return _statusText;
				}
			}

			set
			{
				lock (_statusTextLock)
				{
					if (_statusText == value) return;
					_statusText = value;
				}

				// Raised after the lock is released, so handlers do not run while it is held.
				OnPropertyChanged("StatusText");
			}
		}

		private DispatcherTimer Timer { get; set; }

		private int StatusTimerSeconds { get; set; }

		protected bool StatusTimerIsEnabled
		{
			set
			{
				// Setting the current state does nothing; otherwise the count goes back to 0 on
				// both start and stop, so StatusTimerValue turns empty either way.
				if (Timer.IsEnabled == value) return;
				StatusTimerSeconds = 0;
				Timer.IsEnabled = value;
				OnPropertyChanged("StatusTimerValue");
			}
		}

		public string StatusTimerValue
		{
			get
			{
				// Empty until the first tick; after three ticks it reads "3".
				if (StatusTimerSeconds >= 1)
				{
					return StatusTimerSeconds.ToString(CultureInfo.InvariantCulture);
				}

				return string.Empty;
			}
		}

        #region base and interface methods

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">Whether the object is being disposed</param>
        protected override void Dispose(bool disposing)
        {
            // The listener is removed only on the first explicit dispose; the finalizer path skips
            // it.
            if (!Disposed)
            {
                if (disposing)
                {
					// free managed objects
					PropertyChangedEventManager.RemoveListener(FL900Connection, this, string.Empty);
				}
            }

            base.Dispose(disposing);
        }

		public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
		{
            var args = e as PropertyChangedEventArgs;
            if (null == args)
            {
                // Events that are not property changes are refused by returning false.
                return false;
            }

        	if (sender is IFL900Connection)
            {
                string propertyName = args.PropertyName;
                switch (propertyName)
                {
                    case "ConnectState":
                        // Only the Disconnected state closes the dialog; other changes to
                        // ConnectState are ignored.
                        if ((sender as IFL900Connection).ConnectState == Infrastructure.Services.InstrumentConnection.ConnectState.Disconnected)
                            DoCloseWindow();
                        break;
                }
                
                // Any change from the connection counts as handled, even a property this class
                // ignores.
                return true;
            }

            return false;
		}

        #endregion

		private void TimerTick(object sender, EventArgs e)
		{
			// Each tick adds one second and notifies, so the displayed value follows the count.
			StatusTimerSeconds++;
			OnPropertyChanged("StatusTimerValue");
		}
	}
}
