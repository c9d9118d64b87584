/*
 * ChannelAlarm presents one ChannelAlarmManager to the view. Every getter and setter passes
 * straight through to the manager. Only the IsEnabled setter raises its own notification; the
 * other values reach the view when the manager's PropertyChanged comes back through
 * ReceiveWeakEvent and is re-raised under the same name. Enabling changes, and whole-object
 * changes, are also reported to the owning ProgramAlarmsViewModel.
 */
namespace Garlavia.Melmedor.FL900.ViewModels
{
	using System;
	using System.ComponentModel;
	using System.Windows;

	using Garlavia.Melmedor.FL900.Annotations;
	using Garlavia.Melmedor.FL900.Programming;

	/// <summary>
	/// View model for one channel's alarm. Every value lives in ChannelAlarmManager; this class
	/// relays the manager's change notifications to the view and tells the owner when the alarm
	/// is switched on or off.
	/// </summary>
	public class ChannelAlarm : INotifyPropertyChanged, IDisposable, IWeakEventListener
	{
		/// <summary>
		/// Both arguments are used without a null check; a null manager fails at AddListener, and a
		/// null owner fails at the first enabling change.
		/// </summary>
		public ChannelAlarm(ProgramAlarmsViewModel owner, ChannelAlarmManager channelAlarmManager)
		{
			this.Owner = owner;
			this.ChannelAlarmManager = channelAlarmManager;

			// The weak listener keeps the manager from holding this object alive. Dispose removes
			// this same registration.
			PropertyChangedEventManager.AddListener(this.ChannelAlarmManager, this, string.Empty);
		}

		private bool Disposed { get; set; }

		private ProgramAlarmsViewModel Owner { get; set; }

		public ChannelAlarmManager ChannelAlarmManager { get; set; }

		public string ChannelName
		{
			// The name comes from the manager's own owner and is never raised as changed by this
			// class.
			get { return this.ChannelAlarmManager.Owner.ChannelName; }
		}

		public bool IsEnabled
		{
			get { return this.ChannelAlarmManager.IsEnabled; }

			set
			{
				// The notification is raised here directly. If the manager also reports IsEnabled,
				// ReceiveWeakEvent raises it a second time and calls the owner.
				this.ChannelAlarmManager.IsEnabled = value;
				this.OnPropertyChanged("IsEnabled");
			}
		}

		public float TriggerValue
		{
			get { return this.ChannelAlarmManager.TriggerValue; }
			// This setter and the ones below raise nothing themselves, so the view updates only if
			// the manager reports the change.
			set { this.ChannelAlarmManager.TriggerValue = value; }
		}

		public float Deadband
		{
			get { return this.ChannelAlarmManager.Deadband; }
			set { this.ChannelAlarmManager.Deadband = value; }
		}

		public byte TimePeriodMinutes
		{
			get { return this.ChannelAlarmManager.TimePeriodMinutes; }
			set { this.ChannelAlarmManager.TimePeriodMinutes = value; }
		}

		public bool SendSMSFromLogger
		{
			get { return this.ChannelAlarmManager.SendSMSFromLogger; }
			set { this.ChannelAlarmManager.SendSMSFromLogger = value; }
		}

		public bool SendEmailFromLogger
		{
			get { return this.ChannelAlarmManager.SendEmailFromLogger; }
			set { this.ChannelAlarmManager.SendEmailFromLogger = value; }
		}

		public bool TriggerSampler
		{
			get { return this.ChannelAlarmManager.TriggerSampler; }
			set { this.ChannelAlarmManager.TriggerSampler = value; }
		}

		public bool SwitchToSecondaryLogInterval
		{
			get { return this.ChannelAlarmManager.SwitchToSecondaryLogInterval; }
			set { this.ChannelAlarmManager.SwitchToSecondaryLogInterval = value; }
		}

		public bool SwitchToSecondaryCallInterval
		{
			get { return this.ChannelAlarmManager.SwitchToSecondaryCallInterval; }
			set { this.ChannelAlarmManager.SwitchToSecondaryCallInterval = value; }
		}

		public bool SendSMSFromServer
		{
			get { return this.ChannelAlarmManager.SendSMSFromServer; }
			set { this.ChannelAlarmManager.SendSMSFromServer = value; }
		}

		public bool SendEmailFromServer
		{
			get { return this.ChannelAlarmManager.SendEmailFromServer; }
			set { this.ChannelAlarmManager.SendEmailFromServer = value; }
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The listener is removed only on an explicit Dispose. A second call does nothing more,
		/// because Disposed is already true.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!this.Disposed)
			{
				if (disposing)
				{
					PropertyChangedEventManager.RemoveListener(this.ChannelAlarmManager, this, string.Empty);
				}
			}

			this.Disposed = true;
		}

		/// <summary>
		/// Returns false unless the event is a PropertyChanged from a ChannelAlarmManager.
		/// </summary>
		public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
		{
			var args = e as PropertyChangedEventArgs;
			if (args == null)
			{
				return false;
			}

			if (sender is ChannelAlarmManager)
			{
				// Each manager property is re-raised under the same name.
				this.OnPropertyChanged(args.PropertyName);

				switch (args.PropertyName)
				{
					// A null or empty name means every property changed, which may include
					// IsEnabled, so the owner is told as well.
					case null:
					case "":
					case "IsEnabled":
						this.Owner.ChannelAlarmsIsEnabledChanged();
						break;
				}

				return true;
			}

			return false;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		[NotifyPropertyChangedInvocator]
		protected virtual void OnPropertyChanged(string propertyName)
		{
			// The handler is copied to a local so that an unsubscribe after the null check cannot
			// cause a null invoke.
			var handler = this.PropertyChanged;

			if (handler != null)
			{
				handler.Invoke(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
