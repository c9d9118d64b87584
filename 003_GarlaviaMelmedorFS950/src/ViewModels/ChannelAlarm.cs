/*
 * Wraps one ChannelAlarmManager as a bindable alarm row, translating between the manager's
 * floating-point values and text in the chosen user unit and UI culture. Most properties read and
 * write straight through to the manager. Every change the manager announces is relayed under the
 * same name through a weak PropertyChanged listener, which the constructor registers and Dispose
 * removes. Text that fails to parse is stored as NaN and reads back as empty text, and the
 * IDataErrorInfo indexer reports that empty text as invalid. The selectable alarm actions depend
 * on which outputs the owner's digital output settings enable, as of the last call to
 * UpdateAlarmActionTypeList.
 */
namespace Garlavia.Melmedor.FS950.ViewModels
{
	using System;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.Linq;
	using System.Windows;

	using Comparables;
	using Converters;

	using Garlavia.Melmedor.FS950.Annotations;
	using Garlavia.Melmedor.FS950.Programming;
	using Garlavia.Melmedor.Infrastructure;
	using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
	using Garlavia.Melmedor.Infrastructure.ValueConverters;

	using Infralution.Localization.Wpf;

	using Modbus.Garlavia.FS950.Enumerations;
	using Modbus.Garlavia.FS950.Units;


	using Unit = Modbus.Garlavia.FS950.Units.Unit;

	public class ChannelAlarm : INotifyPropertyChanged, IDisposable, IWeakEventListener, IDataErrorInfo
	{
		/// <summary>
		/// Options offered for the alarm action; UpdateAlarmActionTypeList clears and refills this
		/// list.
		/// </summary>
		private ObservableCollection<AlarmActionTypeComparable> _alarmActionTypeList;
		/// <summary>
		/// Mirrors the action last matched or chosen through SelectedAlarmActionType; the manager's
		/// AlarmActionType remains the value that is read and written.
		/// </summary>
		private AlarmActionType _selectedAlarmActionType;

		public ChannelAlarm(ProgramAlarmsViewModel owner, ChannelAlarmManager channelAlarmManager)
		{
			this.Owner = owner;
			this.ChannelAlarmManager = channelAlarmManager;

			// The list must exist, and Owner must be set, before UpdateAlarmActionTypeList runs,
			// because that method clears and fills this collection from Owner's programming data.
			this.AlarmActionTypeList = new ObservableCollection<AlarmActionTypeComparable>();

			this.UpdateAlarmActionTypeList();

			// An empty property name subscribes to every property the manager announces; the weak
			// listener does not keep this object alive, and Dispose removes it.
			PropertyChangedEventManager.AddListener(this.ChannelAlarmManager, this, string.Empty);
		}

		private bool Disposed { get; set; }

		private ProgramAlarmsViewModel Owner { get; set; }

		public ChannelAlarmManager ChannelAlarmManager { get; set; }

		public string ChannelName
		{
			get
			{
				var channel = this.ChannelAlarmManager.PortNumber;
				// The owner's port number is narrowed to a byte before the cast to
				// ChannelSourceType, so only its low 8 bits pick the source; ChannelShortName uses
				// the same lookup for the short form.
				return ChannelTypeConverters.GetChannelType(this.ChannelAlarmManager.Owner.ChannelType, (Modbus.Garlavia.FS950.Enumerations.ChannelSourceType)(byte)this.ChannelAlarmManager.Owner.PortNumber,
					this.ChannelAlarmManager.Owner.OriginalChannelType).GetFullName();
			}
		}

		public string ChannelShortName
		{
			get
			{
				var channel = this.ChannelAlarmManager.PortNumber;
				return ChannelTypeConverters.GetChannelType(this.ChannelAlarmManager.Owner.ChannelType, (Modbus.Garlavia.FS950.Enumerations.ChannelSourceType)(byte)this.ChannelAlarmManager.Owner.PortNumber,
					this.ChannelAlarmManager.Owner.OriginalChannelType).GetShortName();
			}
		}

		public string TriggerTypeText
		{
			get
			{
				// The manager's raw trigger type is first mapped to an alarm trigger type, then to
				// its display text.
				return AlarmTriggerTypeToStringConverter.Convert(AlarmTypeConverters.GetAlarmTriggerType(this.ChannelAlarmManager.TriggerType));
			}
		}

		public string AlarmActionTypeText
		{
			get
			{
				return AlarmActionTypeConverters.GetAlarmActionType(this.ChannelAlarmManager.AlarmActionType);
			}
		}

		public AlarmActionType AlarmActionType
		{
			get
			{
				return this.ChannelAlarmManager.AlarmActionType;
			}
		}

		public string UserUnitText
		{
			get
			{
				// Shows the short name of the user unit; the UserUnit setter announces this
				// property, since it is derived from that value.
				return MeasurementUnitConverter.GetUnitType(this.UserUnit).GetShortName();
			}
		}

		public bool IsEnabled
		{
			get
			{
				return this.ChannelAlarmManager.IsEnabled;
			}

			set
			{
				// Raising IsEnabled here updates bindings; the owner's
				// ChannelAlarmsIsEnabledChanged is only called from ReceiveWeakEvent, when the
				// manager itself announces the change.
				this.ChannelAlarmManager.IsEnabled = value;
				this.OnPropertyChanged("IsEnabled");
			}
		}

		public string TriggerValue
		{
			get
			{
				// The manager keeps the value in the base unit; DataToDisplayText converts it to
				// the user unit and formats it, and NaN shows as empty.
				return this.DataToDisplayText(this.ChannelAlarmManager.TriggerValue);
			}

			set
			{
				// Text that cannot be parsed is stored as NaN, which the getter shows as empty and
				// the indexer then flags as invalid.
				this.ChannelAlarmManager.TriggerValue = this.DisplayTextToData(value);
				this.OnPropertyChanged("TriggerValue");
			}
		}

		public string Deadband
		{
			get
			{
				// NaN marks a deadband whose text failed to parse; it shows as empty so the
				// indexer reports it.
				if (float.IsNaN(this.ChannelAlarmManager.Deadband))
				{
					return string.Empty;
				}

				// The number of decimal places comes from the user unit. For example, 2 places
				// gives "F2", so 0.456 shows as "0.46", or as "0,46" in a culture that uses a
				// comma separator.
				var format = string.Format(CultureInfo.InvariantCulture, "F{0}", Unit.UnitsByType[this.UserUnit].DecimalPlaces);

				return this.ChannelAlarmManager.Deadband.ToString(format, CultureManager.UICulture.NumberFormat);
			}

			set
			{
				float deadband;

				// Parsing uses the UI culture, so the decimal separator must match the one the
				// getter wrote.
				if (!float.TryParse(value, NumberStyles.Float, CultureManager.UICulture.NumberFormat, out deadband))
				{
					this.ChannelAlarmManager.Deadband = float.NaN;
				}
				else
				{
					// Unlike TriggerValue, the deadband is converted from the user unit to the
					// user unit rather than to the base unit, and the getter formats the stored
					// number without converting it.
					float deadbandInUserUnit = (float)UnitConverter.Convert(deadband, this.UserUnit, this.UserUnit);
					this.ChannelAlarmManager.Deadband = deadbandInUserUnit;
				}

				this.OnPropertyChanged("Deadband");
			}
		}

		public UnitType BaseUnit
		{
			get
			{
				return this.ChannelAlarmManager.BaseUnit;
			}
		}

		public UnitType UserUnit
		{
			get
			{
				return this.ChannelAlarmManager.UserUnit;
			}

			set
			{
				// UserUnitText is derived from this value, so it is announced alongside UserUnit.
				this.ChannelAlarmManager.UserUnit = value;

				this.OnPropertyChanged("UserUnit");
				this.OnPropertyChanged("UserUnitText");
			}
		}

		public ushort TimePeriodMinutes
		{
			get
			{
				return this.ChannelAlarmManager.TimePeriodMinutes;
			}

			set
			{
				this.ChannelAlarmManager.TimePeriodMinutes = value;

				this.OnPropertyChanged("TimePeriodMinutes");
			}
		}

		public bool SendSMSFromLogger
		{
			get
			{
				return this.ChannelAlarmManager.SendSMSFromLogger;
			}

			set
			{
				// This setter and the action setters below raise no event of their own. Bindings
				// hear of a change only if the manager raises PropertyChanged, which
				// ReceiveWeakEvent relays under the same name.
				this.ChannelAlarmManager.SendSMSFromLogger = value;
			}
		}

		public bool SendEmailFromLogger
		{
			get
			{
				return this.ChannelAlarmManager.SendEmailFromLogger;
			}

			set
			{
				this.ChannelAlarmManager.SendEmailFromLogger = value;
			}
		}

		public bool TriggerSampler
		{
			get
			{
				return this.ChannelAlarmManager.TriggerSampler;
			}

			set
			{
				this.ChannelAlarmManager.TriggerSampler = value;
			}
		}

		public bool SwitchToSecondaryLogInterval
		{
			get
			{
				return this.ChannelAlarmManager.SwitchToSecondaryLogInterval;
			}

			set
			{
				this.ChannelAlarmManager.SwitchToSecondaryLogInterval = value;
			}
		}

		public bool SwitchToSecondaryCallInterval
		{
			get
			{
				return this.ChannelAlarmManager.SwitchToSecondaryCallInterval;
			}

			set
			{
				this.ChannelAlarmManager.SwitchToSecondaryCallInterval = value;
			}
		}

		public bool LogInAlarmLog
		{
			get
			{
				return this.ChannelAlarmManager.LogInAlarmLog;
			}

			set
			{
				this.ChannelAlarmManager.LogInAlarmLog = value;
			}
		}

		public bool ActivateInternalRelay1
		{
			get
			{
				return this.ChannelAlarmManager.ActivateInternalRelay1;
			}

			set
			{
				this.ChannelAlarmManager.ActivateInternalRelay1 = value;
			}
		}

		public bool ActivateInternalRelay2
		{
			get
			{
				return this.ChannelAlarmManager.ActivateInternalRelay2;
			}

			set
			{
				this.ChannelAlarmManager.ActivateInternalRelay2 = value;
			}
		}

		public bool ActivateIO9000Relay1
		{
			get
			{
				return this.ChannelAlarmManager.ActivateIO9000Relay1;
			}

			set
			{
				this.ChannelAlarmManager.ActivateIO9000Relay1 = value;
			}
		}

		public bool ActivateIO9000Relay2
		{
			get
			{
				return this.ChannelAlarmManager.ActivateIO9000Relay2;
			}

			set
			{
				this.ChannelAlarmManager.ActivateIO9000Relay2 = value;
			}
		}

		public bool ActivateIO9000Relay3
		{
			get
			{
				return this.ChannelAlarmManager.ActivateIO9000Relay3;
			}

			set
			{
				this.ChannelAlarmManager.ActivateIO9000Relay3 = value;
			}
		}

		public bool ActivateIO9000Relay4
		{
			get
			{
				return this.ChannelAlarmManager.ActivateIO9000Relay4;
			}

			set
			{
				this.ChannelAlarmManager.ActivateIO9000Relay4 = value;
			}
		}

		public bool ActivateInternalDigitalOutput1
		{
			get
			{
				return this.ChannelAlarmManager.ActivateInternalDigitalOutput1;
			}

			set
			{
				this.ChannelAlarmManager.ActivateInternalDigitalOutput1 = value;
			}
		}

		public bool ActivateInternalDigitalOutput2
		{
			get
			{
				return this.ChannelAlarmManager.ActivateInternalDigitalOutput2;
			}

			set
			{
				this.ChannelAlarmManager.ActivateInternalDigitalOutput2 = value;
			}
		}

		public bool ActivateIo9000DigitalOutput1
		{
			get
			{
				// These four property names spell Io9000, while the manager's members spell
				// IO9000; bindings must use the spelling declared here.
				return this.ChannelAlarmManager.ActivateIO9000DigitalOutput1;
			}

			set
			{
				this.ChannelAlarmManager.ActivateIO9000DigitalOutput1 = value;
			}
		}

		public bool ActivateIo9000DigitalOutput2
		{
			get
			{
				return this.ChannelAlarmManager.ActivateIO9000DigitalOutput2;
			}

			set
			{
				this.ChannelAlarmManager.ActivateIO9000DigitalOutput2 = value;
			}
		}

		public bool ActivateIo9000DigitalOutput3
		{
			get
			{
				return this.ChannelAlarmManager.ActivateIO9000DigitalOutput3;
			}

			set
			{
				this.ChannelAlarmManager.ActivateIO9000DigitalOutput3 = value;
			}
		}

		public bool ActivateIo9000DigitalOutput4
		{
			get
			{
				return this.ChannelAlarmManager.ActivateIO9000DigitalOutput4;
			}

			set
			{
				this.ChannelAlarmManager.ActivateIO9000DigitalOutput4 = value;
			}
		}

		/// <summary>
		/// Inverse of DisplayTextToData and used by the TriggerValue getter. For example, a
		/// converted value of 12.34 in a unit with 1 decimal place gives the format "F1" and the
		/// text "12.3".
		/// </summary>
		private string DataToDisplayText(float value)
		{
			// Convert a float value into a value for display in terms of the employed measurement unit.

			if (float.IsNaN(value))
			{
				return string.Empty;
			}

			var valueToDisplay = UnitConverter.Convert(value, this.BaseUnit, this.UserUnit);
			var format = string.Format(CultureInfo.InvariantCulture, "F{0}", Unit.UnitsByType[this.UserUnit].DecimalPlaces);

			return valueToDisplay.ToString(format, CultureManager.UICulture.NumberFormat);
		}

		private float DisplayTextToData(string displayText)
		{
			// Parse the display text and convert to the corresponding float value in the base unit.

			float floatValue;

			// Null, empty or malformed text fails TryParse and yields NaN instead of an exception;
			// the conversion to the base unit runs only on a parsed number.
			if (!float.TryParse(displayText, NumberStyles.Float, CultureManager.UICulture.NumberFormat, out floatValue))
			{
				return float.NaN;
			}

			return (float)UnitConverter.Convert(floatValue, this.UserUnit, this.BaseUnit);
		}

			/// <summary>
			/// Turns on each action property whose flag is set in the stored alarm's action mask. A
			/// clear flag leaves its property as it is, so nothing already true is reset, and a
			/// null alarm changes nothing. Each property writes straight to the manager.
			/// </summary>
			public void LoadChannelAlarm(Modbus.Garlavia.FS950.ProgramSettings.ChannelAlarm channelAlarm)
		{
			if (channelAlarm != null)
			{
				if (channelAlarm.AlarmActionType.HasFlag(AlarmActionType.TriggerSampler))
				{
					this.TriggerSampler = true;
				}

				if (channelAlarm.AlarmActionType.HasFlag(AlarmActionType.SwitchToSecondaryLogInterval))
				{
					this.SwitchToSecondaryLogInterval = true;
				}

				if (channelAlarm.AlarmActionType.HasFlag(AlarmActionType.LogInAlarmLog))
				{
					this.LogInAlarmLog = true;
				}

				if (channelAlarm.AlarmActionType.HasFlag(AlarmActionType.InternalAC1RelayActivation))
				{
					this.ActivateInternalRelay1 = true;
				}

				if (channelAlarm.AlarmActionType.HasFlag(AlarmActionType.InternalAC2RelayActivation))
				{
					this.ActivateInternalRelay2 = true;
				}

				if (channelAlarm.AlarmActionType.HasFlag(AlarmActionType.IO9000AC1RelayActivation))
				{
					this.ActivateIO9000Relay1 = true;
				}

				if (channelAlarm.AlarmActionType.HasFlag(AlarmActionType.IO9000AC2RelayActivation))
				{
					this.ActivateIO9000Relay2 = true;
				}

				if (channelAlarm.AlarmActionType.HasFlag(AlarmActionType.IO9000AC3RelayActivation))
				{
					this.ActivateIO9000Relay3 = true;
				}

				if (channelAlarm.AlarmActionType.HasFlag(AlarmActionType.IO9000AC4RelayActivation))
				{
					this.ActivateIO9000Relay4 = true;
				}

				if (channelAlarm.AlarmActionType.HasFlag(AlarmActionType.InternalDigitalOutput1Activation))
				{
					this.ActivateInternalDigitalOutput1 = true;
				}

				if (channelAlarm.AlarmActionType.HasFlag(AlarmActionType.InternalDigitalOutput2Activation))
				{
					this.ActivateInternalDigitalOutput2 = true;
				}

				if (channelAlarm.AlarmActionType.HasFlag(AlarmActionType.IO9000DigitalOutput1Activation))
				{
					this.ActivateIo9000DigitalOutput1 = true;
				}

				if (channelAlarm.AlarmActionType.HasFlag(AlarmActionType.IO9000DigitalOutput2Activation))
				{
					this.ActivateIo9000DigitalOutput2 = true;
				}

				if (channelAlarm.AlarmActionType.HasFlag(AlarmActionType.IO9000DigitalOutput3Activation))
				{
					this.ActivateIo9000DigitalOutput3 = true;
				}

				if (channelAlarm.AlarmActionType.HasFlag(AlarmActionType.IO9000DigitalOutput4Activation))
				{
					this.ActivateIo9000DigitalOutput4 = true;
				}
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The Disposed flag makes a repeated call skip removing the listener again; with disposing
		/// false, no managed object is touched.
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
		/// Relays each PropertyChanged from the manager under the same name. A null or empty name
		/// means every property may have changed, IsEnabled included, so the owner is told in that
		/// case too. Returns true only for property-change events sent by a ChannelAlarmManager.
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
				this.OnPropertyChanged(args.PropertyName);

				switch (args.PropertyName)
				{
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
			// The local copy keeps the handler from becoming null between the check and the call
			// if the last subscriber leaves.
			var handler = this.PropertyChanged;

			if (handler != null)
			{
				handler.Invoke(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		public string Error
		{
			get
			{
				// No object-level error is ever reported; validation happens per property through
				// the indexer.
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns null for a valid value or an unlisted property. TimePeriodMinutes above 1440 (24
		/// × 60, a full day) is rejected, while 1440 itself passes.
		/// </summary>
		public string this[string columnName]
		{
			get
			{
				string result = null;

				switch (columnName)
				{
					case "TriggerValue":
						// Empty text here means the stored value is NaN, because the last text
						// entered did not parse.
						if (string.IsNullOrEmpty(this.TriggerValue))
						{
							result = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
						}
						break;

					case "Deadband":
						if (string.IsNullOrEmpty(this.Deadband))
						{
							result = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Programming_ValueInvalidMsg;
						}
						break;

					case "TimePeriodMinutes":
						if (this.TimePeriodMinutes > 1440)
						{
							result = Garlavia.Melmedor.Infrastructure.Properties.Resources.ViewModels_ChannelAlarm_Maximumvalueis1440mins;
						}
						break;
				}

				return result;
			}
		}

		public ObservableCollection<AlarmActionTypeComparable> AlarmActionTypeList
		{
			get
			{
				return this._alarmActionTypeList;
			}

			set
			{
				this._alarmActionTypeList = value;
				this.OnPropertyChanged("AlarmActionTypeList");
			}
		}

		public AlarmActionTypeComparable SelectedAlarmActionType
		{
			get
			{
				// Matches the manager's exact action value against the list, so a value not
				// offered, such as a mask with several flags or an output that is not enabled,
				// gives null. SingleOrDefault relies on each action appearing only once, which
				// UpdateAlarmActionTypeList keeps by clearing before adding.
				var selected = this.AlarmActionTypeList.Where(x => x.AlarmActionType == this.ChannelAlarmManager.AlarmActionType).SingleOrDefault();

				if (selected == null)
				{
					return null;
				}

				this._selectedAlarmActionType = selected.AlarmActionType;

				return selected;
			}

			set
			{
				// A null selection is ignored, so it never overwrites the manager's stored action.
				if (value == null)
				{
					return;
				}

				this._selectedAlarmActionType = value.AlarmActionType;
				this.ChannelAlarmManager.AlarmActionType = this._selectedAlarmActionType;

				this.OnPropertyChanged("SelectedAlarmActionType");
				// AlarmActionTypeText is derived from the same manager value, so it is announced
				// too.
				this.OnPropertyChanged("AlarmActionTypeText");
			}
		}

		/// <summary>
		/// Rebuilds the options from scratch. The three logging and sampling actions are always
		/// offered, and each relay or digital output action only when the owner's settings enable
		/// it. For example, with only internal AC relay 1 and IO9000 digital output 2 enabled, the
		/// list holds five entries.
		/// </summary>
		public void UpdateAlarmActionTypeList()
		{
			if (this.AlarmActionTypeList.Any())
			{
				this.AlarmActionTypeList.Clear();
			}

			this.AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.LogInAlarmLog));
			this.AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.SwitchToSecondaryLogInterval));
			this.AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.TriggerSampler));

			if (this.Owner.ProgrammingData.DigitalOutputSettings.IsInternalAcRelay1Enabled)
			{
				this.AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.InternalAC1RelayActivation));
			}

			if (this.Owner.ProgrammingData.DigitalOutputSettings.IsInternalAcRelay2Enabled)
			{
				this.AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.InternalAC2RelayActivation));
			}

			if (this.Owner.ProgrammingData.DigitalOutputSettings.IsInternalDigitalOutput1Enabled)
			{
				this.AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.InternalDigitalOutput1Activation));
			}

			if (this.Owner.ProgrammingData.DigitalOutputSettings.IsInternalDigitalOutput2Enabled)
			{
				this.AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.InternalDigitalOutput2Activation));
			}

			if (this.Owner.ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay1Enabled)
			{
				this.AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.IO9000AC1RelayActivation));
			}

			if (this.Owner.ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay2Enabled)
			{
				this.AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.IO9000AC2RelayActivation));
			}

			if (this.Owner.ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay3Enabled)
			{
				this.AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.IO9000AC3RelayActivation));
			}

			if (this.Owner.ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay4Enabled)
			{
				this.AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.IO9000AC4RelayActivation));
			}

			if (this.Owner.ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput1Enabled)
			{
				this.AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.IO9000DigitalOutput1Activation));
			}

			if (this.Owner.ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput2Enabled)
			{
				this.AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.IO9000DigitalOutput2Activation));
			}

			if (this.Owner.ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput3Enabled)
			{
				this.AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.IO9000DigitalOutput3Activation));
			}

			if (this.Owner.ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput4Enabled)
			{
				this.AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.IO9000DigitalOutput4Activation));
			}

			// Both notices let a bound selector reload its items and re-read its selection, which
			// becomes null if the current action is no longer offered.
			this.OnPropertyChanged("AlarmActionTypeList");
			this.OnPropertyChanged("SelectedAlarmActionType");
		}
	}
}
