#region using
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;

using Garlavia.Melmedor.Infrastructure.Drivers;
using Garlavia.Melmedor.Infrastructure.Services.DriverInfo;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Garlavia.Melmedor.Infrastructure.Exceptions;
using Garlavia.Melmedor.Infrastructure.Properties;
using System.Linq;
using System.Threading;
using System.Globalization;
#endregion

namespace Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection
{
	/// <summary>
	/// Shared, so MEF gives every importer this one instance, and the selected driver and connected
	/// instrument are the same across the whole application.
	/// </summary>
	[Export(typeof(IInstrumentConnectionManager))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class InstrumentConnectionManager : IInstrumentConnectionManager, INotifyPropertyChanged, IDisposable, IWeakEventListener
	{
		/// <summary>
		/// Used only when formatting log text, so log lines come out the same whatever the user's
		/// culture.
		/// </summary>
		private readonly IFormatProvider _enUsCultureInfo;
		private IList<IDriverInformation> _driverList;
		private IDriverInformation _selectedDriver;
		private IInstrumentToolsView _instrumentToolsView;
		private IInstrumentView _instrumentView;
		
		#region constructor
		[ImportingConstructor]
		public InstrumentConnectionManager(
			IAvailableDrivers availableDrivers,
			ILoggerFacade logger)
		{
			//-------- Read-only fields
			_enUsCultureInfo = CultureInfo.GetCultureInfo("en-US");
			
			//-------- Properties From Arguments
			AvailableDrivers = availableDrivers;
			Logger = logger;
			Logger.Log("Created InstrumentConnectionManager.", Category.Debug, Priority.None);
		}
		#endregion

		#region event handling
		/// <summary>
		/// 	Notifies clients that a property value has changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// A null propertyName tells WPF bindings that every property may have changed. The handler
		/// is copied first so the null check and the call see the same delegate.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			//-------- Copy event to a temporary location (so we dont run into null events)
			var temp = PropertyChanged;
			
			//-------- if temp is null, leave event handler. Nobody is listening.
			if (temp == null)
				return;
			
			//-------- create Event Args
			var e = new PropertyChangedEventArgs(propertyName);
			
			//-------- call event with origin and event args
			temp(this, e);
		}
		#endregion
		
		#region IWeakEventListener Members
		/// <summary>
		/// Called by PropertyChangedEventManager for the instrument registered in SelectedDriver.
		/// Any change from an IInstrument counts as handled, even a property name not listed below.
		/// </summary>
		public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
		{
			//If the argument is not a PropertyChangedEventArgs, do nothing.
			var args = e as PropertyChangedEventArgs;
			if (args == null)
			{
				return false;
			}

			//if sender is IInstrument Respond accordingly
			if (sender is IInstrument)
			{
				//Instrument Events to WeakEventManager.
				switch (args.PropertyName)
				{
					// A null or empty name, or a ConnectState change, is passed on with a null
					// name. Bindings then re-read ConnectState, SiteId and both views, which
					// depend on the connect state.
					case null:
					case "":
					case "ConnectState":
						OnPropertyChanged(null);
						break;
					case "SiteId":
						OnPropertyChanged("SiteId");
						break;
				}				
				
				return true;
			}
			
			return false;
		}
		#endregion
		
		#region Disposable pattern
		protected bool Disposed
		{ get; set; }

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected virtual void Dispose(bool disposing)
		{
			Logger.Log(String.Format("InstrumentConnectionManager.Dispose({0})", disposing), Category.Debug, Priority.None);
			
			// Repeat calls still log but return here, so the instrument is disposed only once.
			if (Disposed)
				return;

			if (disposing)
			{
				if (Instrument != null)
				{
					// Stop listening before disposing, so changes raised during disposal are not
					// forwarded.
					PropertyChangedEventManager.RemoveListener(Instrument, this, string.Empty);
					Instrument.Dispose();
					Instrument = null;
				}
			}

			Disposed = true;
		}
		#endregion

		public IInstrument Instrument
		{ get; private set; }
		
		IAvailableDrivers AvailableDrivers
		{ get; set; }

		ILoggerFacade Logger
		{ get; set; }

		/// <summary>
		/// Built on first read and cached, sorted by InstrumentTypeName descending (e.g.
		/// "B","A","C" gives "C","B","A"). Drivers added to AvailableDrivers after that first read
		/// do not appear here.
		/// </summary>
		public IList<IDriverInformation> DriverList
		{
			get
			{
				return _driverList ??
					(_driverList =
						(from IDriverInformation driver in AvailableDrivers.DriverList
						 orderby driver.InstrumentTypeName descending
						 select driver).
						 ToList<IDriverInformation>());
			}
		}

		/// <summary>
		/// Assigning the same driver does nothing. Otherwise the views are torn down first, then
		/// the old instrument, and only then is the new one resolved. Setting null leaves no
		/// instrument and returns before any change notification.
		/// </summary>
		public IDriverInformation SelectedDriver
		{
			get
			{
				return _selectedDriver;
			}
			set
			{
				if (_selectedDriver == value)
				{
					return;
				}
				
				if (value != null)
				{
					Logger.Log(
						String.Format(_enUsCultureInfo, "InstrumentConnectionManager.SelectedDriver set: '{0}'", value.DriverName),
						Category.Info, Priority.None);
				}
				else
				{
					Logger.Log(
						"InstrumentConnectionManager.SelectedDriver set: 'null'",
						Category.Info, Priority.None);
				}
				
				//---- Destroy instrument views.
				if (_instrumentView != null)
				{
					// The views are built from the old driver's view names. They are dropped so
					// the getters build new ones for the new driver.
					Logger.Log("InstrumentConnectionManager.SelectedDriver set. _instrumentView.Dispose()", Category.Debug, Priority.None);
					_instrumentView.Dispose();
					_instrumentView = null;
				}
				
				if (_instrumentToolsView != null)
				{
					Logger.Log("InstrumentConnectionManager.SelectedDriver set. _instrumentToolsView.Dispose()", Category.Debug, Priority.None);
					_instrumentToolsView.Dispose();
					_instrumentToolsView = null;
				}
				
				//---- Make sure to disconnect and remove instrument if we already have one
				if (Instrument != null)
				{
					// Unhooked before Disconnect, so state changes raised while disconnecting are
					// not forwarded as changes of this manager.
					PropertyChangedEventManager.RemoveListener(Instrument, this, string.Empty);
					Logger.Log("InstrumentConnectionManager.SelectedDriver set. Instrument.Disconnect()", Category.Debug, Priority.None);
					Instrument.Disconnect();
					Instrument = null;
				}

				//---- Handle setting to null				
				if (value == null)
				{
					//---- clear out member variable
					_selectedDriver = null;
					return;
				}

				//---- Set that instrument's driver
				_selectedDriver = value;

				//---- Use Service Locator to meet this call of IInstrument
				Instrument = ServiceLocator.Current.GetInstance<IInstrument>(_selectedDriver.InstrumentTypeName);
				// InstrumentTypeName is the contract name for the lookup. An empty property name
				// subscribes to every property change of the instrument.
				PropertyChangedEventManager.AddListener(Instrument, this, string.Empty);

				//---- Fire events
				OnPropertyChanged("SelectedDriver");
				OnPropertyChanged("SiteId");
				OnPropertyChanged("InstrumentView");
				OnPropertyChanged("InstrumentToolsView");
				OnPropertyChanged("ConnectState");
			}
		}

		public Services.InstrumentConnection.ConnectState ConnectState
		{
			get
			{
				// With no instrument this is Disconnected, so both view getters return null.
				return Instrument != null ? Instrument.ConnectState : Services.InstrumentConnection.ConnectState.Disconnected;
			}
		}

		public string SiteId
		{
			get
			{
				// Empty string, never null, when there is no instrument.
				return Instrument != null ? Instrument.SiteId : string.Empty;
			}
		}

		/// <summary>
		/// Built on first read while not Disconnected and kept until the driver changes. A later
		/// disconnect makes this return null but keeps the instance, so reconnecting returns the
		/// same view.
		/// </summary>
		public IInstrumentToolsView InstrumentToolsView
		{
			get
			{
				//---- If the connect state is not ready to do real work, return null
				if (ConnectState == Services.InstrumentConnection.ConnectState.Disconnected)
				{
					return null;
				}
				
				//---- If the view does not exist, create it.
				return _instrumentToolsView ?? 
					(_instrumentToolsView = ServiceLocator.Current.GetInstance<IInstrumentToolsView>(
						SelectedDriver.InstrumentToolsViewName));
			}
		}

		public IInstrumentView InstrumentView
		{
			get
			{
				//---- If the connect state is not ready to do real work, return null
				if (ConnectState == Services.InstrumentConnection.ConnectState.Disconnected)
				{
					return null;
				}
				
				//---- If the view does not exist, create it.
				return _instrumentView ??
					(_instrumentView = ServiceLocator.Current.GetInstance<IInstrumentView>(
						SelectedDriver.InstrumentViewName));
			}
		}

		/// <summary>
		/// Acts only when the instrument is Disconnected; otherwise it just raises the
		/// notifications. This blocks the calling thread until the state leaves Connecting. An
		/// AppException is logged and not rethrown, other exceptions reach the caller, and the
		/// notifications fire in every case.
		/// </summary>
		public void Connect()
		{
			try
			{
				if (Instrument == null)
				{
					throw new AppException(
						Resources.Infrastructure_Services_InstrumentConnection_InstrumentConnectionManager_Error_InstrumentNull,
						"An instrument must be selected.");
				}

				if (Instrument.ConnectState == Services.InstrumentConnection.ConnectState.Disconnected)
				{
					Logger.Log(
						String.Format(_enUsCultureInfo, "InstrumentConnectionManager.Connect: '{0}'", SelectedDriver.InstrumentTypeName),
						Category.Info,
						Priority.None);
					Instrument.Connect();

					// Checks every 100 ms with no time limit.
					while (ConnectState == Services.InstrumentConnection.ConnectState.Connecting)
					{
						Thread.Sleep(100);
					}

					// An attempt that ends back in Disconnected counts as a failed connect.
					if (Instrument.ConnectState == Services.InstrumentConnection.ConnectState.Disconnected)
					{
						throw new AppException(
							Resources.Infrastructure_Services_InstrumentConnection_Error_ConnectFail,
							"Could not connect to instrument.");
					}
				}
			}
			catch (AppException appException)
			{
				// The message is used as a format string, with {0} replaced by the selected
				// driver's type name, or empty when there is none.
				Logger.Log(
					String.Format(_enUsCultureInfo, appException.Message, SelectedDriver != null ? SelectedDriver.InstrumentTypeName : string.Empty),
					Category.Exception,
					Priority.High);
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				OnPropertyChanged("SiteId");
				OnPropertyChanged("InstrumentView");
				OnPropertyChanged("ConnectState");
			}
		}

		/// <summary>
		/// Unlike Connect, the AppException for a missing instrument reaches the caller. The
		/// notifications are still raised.
		/// </summary>
		public void Disconnect()
		{
			try
			{
				if (Instrument == null)
				{
					throw new AppException(
						Resources.Infrastructure_Services_InstrumentConnection_InstrumentConnectionManager_Error_InstrumentNull,
						"An instrument must be selected.");
				}

				Logger.Log(
					String.Format(_enUsCultureInfo, "InstrumentConnectionManager.Disconnect: '{0}'", SelectedDriver.InstrumentTypeName),
					Category.Info,
					Priority.None);
				Instrument.Disconnect();
			}
			finally
			{
				OnPropertyChanged("SiteId");
				OnPropertyChanged("InstrumentView");
				OnPropertyChanged("ConnectState");
			}
		}
		
	}
}
