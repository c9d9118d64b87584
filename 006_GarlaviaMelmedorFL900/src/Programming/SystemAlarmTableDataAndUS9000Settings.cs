/*
 * Wraps device settings objects in bindable view models for the programming screens. Each property
 * reads from and writes to the wrapped source, raises PropertyChanged only when the value really
 * changes, and ORs a non-destructive bit into ProgramSettingsModifiedFlags. System alarm settings
 * map alarm types and alarm actions to booleans, table records hold two float columns, and US9000
 * settings add range checks through IDataErrorInfo. US9000 distances are shown to the user minus a
 * fixed offset for in-pipe sensors, and the offset is added back when they are stored. Callers
 * read the flags to learn whether anything changed and call ClearProgramSettingsModifiedFlags to
 * reset them, while Clear on the US9000 model empties the source and drops its cached integer
 * values.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.ValidationRules;

using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.AlarmLog;
using Modbus.Garlavia.NBL.RPTemplate;

namespace Garlavia.Melmedor.FL900.Programming
{
	#region ViewModel Classes
	/// <summary>
	/// Exposes each system alarm type and alarm action held by the wrapped source as a boolean, so
	/// checking a box adds the entry and unchecking it removes the entry.
	/// </summary>
	public class SystemAlarmSettings : INotifyPropertyChanged, IValidateData
	{
		/// <summary>
		/// The wrapped source is the only store of alarm state; every getter queries it directly,
		/// so there is no local copy to keep in sync.
		/// </summary>
		private readonly TSystemAlarmSettings _source;
		private SettingsModifiedType _programSettingsModifiedFlags;

		public SystemAlarmSettings(TSystemAlarmSettings source)
		{
			// A null source is rejected up front with ArgumentException, since every property
			// dereferences _source.
			if (source == null)
				throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.NBL.RPTemplate.TSystemAlarmSettings'");

			_source = source;
		}

		#region INotifyPropertyChanged implementation
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion

		/// <summary>
		/// Returns true in every case; this model performs no checks of its own.
		/// </summary>
		public bool Validate()
		{
			var result = true;
			return result;
		}

		/// <summary>
		/// Used to track any system alarm settings modifications which have occured
		/// </summary>
		public SettingsModifiedType ProgramSettingsModifiedFlags
		{
			get { return _programSettingsModifiedFlags; }
			// The setter is private, so changes arrive only through compound assignments in this
			// class (current flags ORed with a new bit) or through
			// ClearProgramSettingsModifiedFlags.
			private set
			{
				// If anything has been modified and the incoming value is for 'nothing modified' the
				// then break out early and reset the modified flags to 'nothing modified'.
				if ((_programSettingsModifiedFlags & (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified)) != 0)
				{
					// The reset path is taken only when a modified bit is already set; if neither
					// bit is set, a reset request falls through to the containment check below.
					if (value == SettingsModifiedType.NothingModified)
					{
						_programSettingsModifiedFlags = value;
						OnPropertyChanged("ProgramSettingsModifiedFlags");
						return;
					}
				}

				// If the incoming flag is already set then no changes are needed
				if ((_programSettingsModifiedFlags & value) == value)
					return;

				// Set the incoming flag
				_programSettingsModifiedFlags = value;
				// This line is reached only when value carries a bit not yet present, so
				// PropertyChanged fires once per new bit rather than on every edit. Example: the
				// flags already hold NonDestructiveModified and another edit ORs the same bit, so
				// the containment check matches and nothing is raised.
				OnPropertyChanged("ProgramSettingsModifiedFlags");
			}
		}

		public bool LowMainPowerAlarmEnabled
		{
			get { return _source.AlarmExists(TSystemAlarmSettings.eAlarmType.LowMainPower); }
			set
			{
				// The source's current state is compared first so that binding echoes of the same
				// value neither touch the source nor mark the settings modified.
				if (_source.AlarmExists(TSystemAlarmSettings.eAlarmType.LowMainPower) == value)
					return;

				EnableDisableAlarm(TSystemAlarmSettings.eAlarmType.LowMainPower, value);
				// This is raised after the source is updated, so a listener that rereads the
				// property sees the new state.
				OnPropertyChanged("LowMainPowerAlarmEnabled");
			}
		}

		public bool LowRtcBatteryAlarmEnabled
		{
			get { return _source.AlarmExists(TSystemAlarmSettings.eAlarmType.LowRtcBattery); }
			set
			{
				if (_source.AlarmExists(TSystemAlarmSettings.eAlarmType.LowRtcBattery) == value)
					return;

				EnableDisableAlarm(TSystemAlarmSettings.eAlarmType.LowRtcBattery, value);
				OnPropertyChanged("LowRtcBatteryAlarmEnabled");
			}
		}

		public bool LowSlateMemoryAlarmEnabled
		{
			get { return _source.AlarmExists(TSystemAlarmSettings.eAlarmType.LowSlateMemory); }
			set
			{
				if (_source.AlarmExists(TSystemAlarmSettings.eAlarmType.LowSlateMemory) == value)
					return;

				EnableDisableAlarm(TSystemAlarmSettings.eAlarmType.LowSlateMemory, value);
				OnPropertyChanged("LowSlateMemoryAlarmEnabled");
			}
		}

		public bool SlateMemoryFullAlarmEnabled
		{
			get { return _source.AlarmExists(TSystemAlarmSettings.eAlarmType.SlateMemoryFull); }
			set
			{
				if (_source.AlarmExists(TSystemAlarmSettings.eAlarmType.SlateMemoryFull) == value)
					return;

				EnableDisableAlarm(TSystemAlarmSettings.eAlarmType.SlateMemoryFull, value);
				OnPropertyChanged("SlateMemoryFullAlarmEnabled");
			}
		}

		public bool SensorTimeoutAlarmEnabled
		{
			get { return _source.AlarmExists(TSystemAlarmSettings.eAlarmType.SensorTimeout); }
			set
			{
				if (_source.AlarmExists(TSystemAlarmSettings.eAlarmType.SensorTimeout) == value)
					return;

				EnableDisableAlarm(TSystemAlarmSettings.eAlarmType.SensorTimeout, value);
				OnPropertyChanged("SensorTimeoutAlarmEnabled");
			}
		}

		public bool SensorIDErrorAlarmEnabled
		{
			get { return _source.AlarmExists(TSystemAlarmSettings.eAlarmType.SensorIDError); }
			set
			{
				if (_source.AlarmExists(TSystemAlarmSettings.eAlarmType.SensorIDError) == value)
					return;

				EnableDisableAlarm(TSystemAlarmSettings.eAlarmType.SensorIDError, value);
				OnPropertyChanged("SensorIDErrorAlarmEnabled");
			}
		}

		/// <summary>
		/// Alarm actions use a separate add/remove path from alarm types, but they follow the same
		/// compare-then-toggle pattern and set the same modified bit.
		/// </summary>
		public bool SendSmsFromLogger
		{
			get { return _source.AlarmActionExists(TAlarmLogRec.eAlarmAction.SendSMSMsg); }
			set
			{
				if (_source.AlarmActionExists(TAlarmLogRec.eAlarmAction.SendSMSMsg) == value)
					return;

				EnableDisableAlarmAction(TAlarmLogRec.eAlarmAction.SendSMSMsg, value);
				OnPropertyChanged("SendSmsFromLogger");
			}
		}

		public bool SendEmailFromLogger
		{
			get { return _source.AlarmActionExists(TAlarmLogRec.eAlarmAction.SendEmailMsg); }
			set
			{
				if (_source.AlarmActionExists(TAlarmLogRec.eAlarmAction.SendEmailMsg) == value)
					return;

				EnableDisableAlarmAction(TAlarmLogRec.eAlarmAction.SendEmailMsg, value);
				OnPropertyChanged("SendEmailFromLogger");
			}
		}

		public bool SendSmsFromServer
		{
			get { return _source.AlarmActionExists(TAlarmLogRec.eAlarmAction.LoggerToSvrSMS); }
			set
			{
				if (_source.AlarmActionExists(TAlarmLogRec.eAlarmAction.LoggerToSvrSMS) == value)
					return;

				EnableDisableAlarmAction(TAlarmLogRec.eAlarmAction.LoggerToSvrSMS, value);
				OnPropertyChanged("SendSmsFromServer");
			}
		}

		public bool SendEmailFromServer
		{
			get { return _source.AlarmActionExists(TAlarmLogRec.eAlarmAction.LoggerToSvrEmail); }
			set
			{
				if (_source.AlarmActionExists(TAlarmLogRec.eAlarmAction.LoggerToSvrEmail) == value)
					return;

				EnableDisableAlarmAction(TAlarmLogRec.eAlarmAction.LoggerToSvrEmail, value);
				OnPropertyChanged("SendEmailFromServer");
			}
		}

		/// <summary>
		/// Resets tracking only; the source keeps every alarm and action change already applied.
		/// </summary>
		public void ClearProgramSettingsModifiedFlags()
		{
			ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
		}

		/// <summary>
		/// Adds the alarm only when enabling and it is absent, and removes it only when disabling
		/// and it is present. In any other case nothing changes and the modified flags are left
		/// alone.
		/// </summary>
		private void EnableDisableAlarm(TSystemAlarmSettings.eAlarmType alarmType, bool enable)
		{
			if (enable)
			{
				if (_source.AlarmExists(alarmType))
					return;

				_source.AddAlarm(alarmType);
				ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
			}
			else if (_source.AlarmExists(alarmType))
			{
				_source.RemoveAlarm(alarmType);
				ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
			}
		}

		/// <summary>
		/// Applies the same rule as EnableDisableAlarm to alarm actions, through AddAlarmAction and
		/// RemoveAlarmAction.
		/// </summary>
		private void EnableDisableAlarmAction(TAlarmLogRec.eAlarmAction alarmAction, bool enable)
		{
			if (enable)
			{
				if (_source.AlarmActionExists(alarmAction))
					return;

				_source.AddAlarmAction(alarmAction);
				ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
			}
			else if (_source.AlarmActionExists(alarmAction))
			{
				_source.RemoveAlarmAction(alarmAction);
				ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
			}
		}
	}

	/// <summary>
	/// Holds one row of two float values with the same change notification and modified-flag
	/// scheme. Unlike the other models it wraps no source, so the values live only in this object.
	/// </summary>
	public class TableDataRecord : INotifyPropertyChanged, IValidateData
	{
		private readonly FlowSettings _owner;
		private SettingsModifiedType _programSettingsModifiedFlags;

		private float _column1Value;
		private float _column2Value;

		/// <summary>
		/// Initial values are stored directly and bypass the setters, so constructing a record
		/// neither raises PropertyChanged nor sets a modified flag.
		/// </summary>
		public TableDataRecord(FlowSettings owner, float column1Value, float column2Value)
		{
			_owner = owner;
			_column1Value = column1Value;
			_column2Value = column2Value;
		}

		#region INotifyPropertyChanged implementation
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion

		/// <summary>
		/// Returns true in every case; no range checks apply to the two columns.
		/// </summary>
		public bool Validate()
		{
			var result = true;
			return result;
		}

		/// <summary>
		/// Used to track any table data record modifications which have occured
		/// </summary>
		public SettingsModifiedType ProgramSettingsModifiedFlags
		{
			get { return _programSettingsModifiedFlags; }
			// Uses the same accumulate-and-reset logic as
			// SystemAlarmSettings.ProgramSettingsModifiedFlags.
			private set
			{
				// If anything has been modified and the incoming value is for 'nothing modified' the
				// then break out early and reset the modified flags to 'nothing modified'.
				if ((_programSettingsModifiedFlags & (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified)) != 0)
				{
					if (value == SettingsModifiedType.NothingModified)
					{
						_programSettingsModifiedFlags = value;
						OnPropertyChanged("ProgramSettingsModifiedFlags");
						return;
					}
				}

				// If the incoming flag is already set then no changes are needed
				if ((_programSettingsModifiedFlags & value) == value)
					return;

				// Set the incoming flag
				_programSettingsModifiedFlags = value;
				OnPropertyChanged("ProgramSettingsModifiedFlags");
			}
		}

		public float Column1Value
		{
			get { return _column1Value; }
			set
			{
				// Differences smaller than ProgrammingData.FloatModifiedCheck count as no change,
				// so float round-off from editing or formatting does not mark the record modified.
				if (Math.Abs(_column1Value - value) < ProgrammingData.FloatModifiedCheck)
					return;

				_column1Value = value;
				OnPropertyChanged("Column1Value");
				ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
			}
		}

		public float Column2Value
		{
			get { return _column2Value; }
			set
			{
				// Applies the same tolerance rule as Column1Value.
				if (Math.Abs(_column2Value - value) < ProgrammingData.FloatModifiedCheck)
					return;

				_column2Value = value;
				OnPropertyChanged("Column2Value");
				ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
			}
		}

		/// <summary>
		/// Resets tracking only; the column values stay as edited.
		/// </summary>
		public void ClearProgramSettingsModifiedFlags()
		{
			ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
		}
	}

	/// <summary>
	/// Provides a ViewModel for the US9000 sensor settings section of the programming user interface
	/// </summary>
	public class US9000Settings : INotifyPropertyChanged, IDataErrorInfo, IValidateData
	{
		#region Constants
		/// <summary>
		/// Offset hidden from the user for in-pipe sensors, so stored distances are this much
		/// larger than displayed ones. Example: a stored MinimumDistance of 20.25 is shown as 15.0
		/// when Sensor is InPipe. The same number also serves as the lower distance limit for other
		/// sensors.
		/// </summary>
		private const float InPipeSensorOffset = 5.25f;
		#endregion

		#region Private Members
		private readonly TUS9000Settings _source;
		private readonly IFormatProvider _enUSCultureInfo;
		private SettingsModifiedType _programSettingsModifiedFlags;

		// These are workers for the properties with limited ranges
		private int? _inputRejectionFilterSize;
		/// <summary>
		/// Each nullable worker caches the int the user entered, and null means it has not been
		/// read yet, so the getter loads it from the source. Values outside 0 to 255 are kept only
		/// here, where the indexer can report them while the source keeps its last byte value.
		/// </summary>
		private int? _inputRejectionFilterUpperSize;
		private int? _inputRejectionFilterLowerSize;
		private int? _numberOfHolds;
		private int? _sampleRate;
		private int? _transmitPower;
		#endregion

		#region Constructor
		public US9000Settings(TUS9000Settings source)
		{
			// A null source is rejected here as in SystemAlarmSettings, and the en-US format
			// provider is fetched once below.
			if (source == null)
				throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.NBL.RPTemplate.TUS9000Settings'");

			_source = source;
			_enUSCultureInfo = System.Globalization.CultureInfo.GetCultureInfo("en-US");
		}
		#endregion

		#region INotifyPropertyChanged implementation
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion

		#region IDataErrorInfo Implementation
		/// <summary>
		/// There is no object-level error; all messages come per property from the indexer.
		/// </summary>
		public string Error
		{
			get { return null; }
		}

		/// <summary>
		/// Called for each property which is to be validated (columnName = property name)
		/// </summary>
		/// <param name="columnName">The name of the property to validate</param>
		/// <returns>Error message if the indicated property is invalid else null</returns>
		public string this[string columnName]
		{
			get
			{
				string errorMsg = null;

				// Property names not listed here, including Sensor, ZeroLevelDistance,
				// MedianFilterLevel and GainProfile, return null and so always pass.
				switch (columnName)
				{
					case "Sediment":
						// Sediment must lie within 0 to 12 inclusive; LevelOffset below uses -24
						// to 24.
						if ((Sediment < 0.0f) || (Sediment > 12.0f))
							errorMsg = Resources.FL900_Programming_ValueInvalidMsg;
						break;
					case "LevelOffset":
						if ((LevelOffset < -24.0f) || (LevelOffset > 24.0f))
							errorMsg = Resources.FL900_Programming_ValueInvalidMsg;
						break;
					case "InputRejectionFilterSize":
						// The range 1 to 50 is checked first, and then the size must exceed upper
						// plus lower by at least 1. Example: size 10, upper 5 and lower 4 leave 1
						// and pass, while upper 5 and lower 5 leave 0 and fail.
						if (InputRejectionFilterSize < 1 || InputRejectionFilterSize > 50)
							errorMsg = Resources.FL900_Programming_US9000Settings_InputRejectionFilterSize_Msg;
						else if ((InputRejectionFilterSize - 
							(InputRejectionFilterUpperSize + InputRejectionFilterLowerSize)) < 1)
							errorMsg = Resources.FL900_Programming_ValueInvalidMsg;
						break;
					case "InputRejectionFilterUpperSize":
						// Upper and lower sizes each lie in 0 to 50, and upper may not be smaller
						// than lower; both properties report the ordering error, so each field
						// shows it.
						if (InputRejectionFilterUpperSize < 0 || InputRejectionFilterUpperSize > 50)
							errorMsg = Resources.FL900_Programming_US9000Settings_InputRejectionFilterUpperSize_Msg1;
						else if (InputRejectionFilterUpperSize < InputRejectionFilterLowerSize)
							errorMsg = Resources.FL900_Programming_US9000Settings_InputRejectionFilterUpperSize_Msg2;
						break;
					case "InputRejectionFilterLowerSize":
						if (InputRejectionFilterLowerSize < 0 || InputRejectionFilterLowerSize > 50)
							errorMsg = Resources.FL900_Programming_US9000Settings_InputRejectionFilterLowerSize_Msg1;
						else if (InputRejectionFilterUpperSize < InputRejectionFilterLowerSize)
							errorMsg = Resources.FL900_Programming_US9000Settings_InputRejectionFilterLowerSize_Msg2;
						break;
					case "NumberOfHolds":
						if (NumberOfHolds < 0 || NumberOfHolds > 15)
							errorMsg = Resources.FL900_Programming_US9000Settings_NumberofHolds_Msg;
						break;
					case "SampleRate":
						if (SampleRate < 1 || SampleRate > 10)
							errorMsg = Resources.FL900_Programming_US9000Settings_SampleRate_Msg;
						break;
					case "MinimumDistance":
						{
							// The minimum starts at the offset because other sensors are limited
							// to 5.25 to 156. For in-pipe sensors both bounds shift down to 0 to
							// 150.75, which are the displayed units that MinimumDistance returns.
							float min = InPipeSensorOffset;
							float max = 156.0f;
							if (Sensor == US9000SensorType.InPipe)
							{
								// There is a 5.25" offset for US in pipe sensors. This value is hidden from the user.
								// So the user will see a 0 to 150.75" range when selecting min/max distance values for in pipe sensors
								min -= InPipeSensorOffset;
								max -= InPipeSensorOffset;
							}

							// The range check runs before the ordering check, so an out-of-range
							// value gets the generic message even if it also exceeds
							// MaximumDistance.
							if ((MinimumDistance < min) || (MinimumDistance > max))
								errorMsg = Resources.FL900_Programming_ValueInvalidMsg;
							else if (MinimumDistance > MaximumDistance)
								errorMsg = Resources.FL900_Programming_US9000Settings_MinimumDistance_Msg;

						}
							
						break;
					case "MaximumDistance":
						{
							float max = 156.0f;
							if (Sensor == US9000SensorType.InPipe)
							{
								// There is a 5.25" offset for US in pipe sensors. This value is hidden from the user.
								// So the user will see a 0 to 150.75" range when selecting min/max distance values for in pipe sensors
								max -= InPipeSensorOffset;
							}

							// Ordering is checked first and there is no separate lower bound,
							// since a maximum at or above a valid minimum already meets the lower
							// limit.
							if (MaximumDistance < MinimumDistance)
								errorMsg = Resources.FL900_Programming_US9000Settings_MaximumDistance_Msg;
							else if (MaximumDistance > max)
								errorMsg = Resources.FL900_Programming_ValueInvalidMsg;
						}
						break;
					case "TransmitPower":
						if (TransmitPower < 2 || TransmitPower > 30)
							errorMsg = Resources.FL900_Programming_US9000Settings_TransmitPower_Msg;
						break;
				}

				return errorMsg;
			}
		}
		#endregion

		#region IValidateData Implementation
		/// <summary>
		/// Validator method for the properties of this DataContext
		/// </summary>
		/// <returns>True if every property is valid</returns>
		public bool Validate()
		{
			// Reflects over every public property of US9000Settings and runs the indexer on each
			// name, so a new case in the switch is included in Validate automatically; names
			// without a case return null and pass.
			var result = typeof(US9000Settings).GetProperties().All(p => this[p.Name] == null);
			return result;
		}
		#endregion

		/// <summary>
		/// Used to track any US9000 settings modifications which have occured
		/// </summary>
		public SettingsModifiedType ProgramSettingsModifiedFlags
		{
			get { return _programSettingsModifiedFlags; }
			// Uses the same accumulate-and-reset logic as the other two view models.
			private set
			{
				// If anything has been modified and the incoming value is for 'nothing modified' the
				// then break out early and reset the modified flags to 'nothing modified'.
				if ((_programSettingsModifiedFlags & (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified)) != 0)
				{
					if (value == SettingsModifiedType.NothingModified)
					{
						_programSettingsModifiedFlags = value;
						OnPropertyChanged("ProgramSettingsModifiedFlags");
						return;
					}
				}

				// If the incoming flag is already set then no changes are needed
				if ((_programSettingsModifiedFlags & value) == value)
					return;

				// Set the incoming flag
				_programSettingsModifiedFlags = value;
				OnPropertyChanged("ProgramSettingsModifiedFlags");
			}
		}

		#region US9000 Sensor View Model Properties
		public US9000SensorType Sensor
		{
			get { return _source.Sensor; }
			set
			{
				// Changing the sensor type leaves the stored distances untouched, but every
				// displayed distance and limit depends on the in-pipe offset, so notifications go
				// out for all of them. Example: a stored ZeroLevelDistance of 30 reads as 30 for
				// other sensors and as 24.75 once InPipe is selected.
				if (_source.Sensor == value)
					return;

				_source.Sensor = value;
				OnPropertyChanged("Sensor");
				OnPropertyChanged("ZeroLevelDistance");
				OnPropertyChanged("MinimumDistance");
				OnPropertyChanged("MaximumDistance");
				OnPropertyChanged("DistanceUpperLimit");
				OnPropertyChanged("DistanceLowerLimit");
				ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
			}
		}

		public float Sediment
		{
			get { return _source.Sediment; }
			set
			{
				// Applies the same float tolerance rule as the TableDataRecord columns.
				if (Math.Abs(_source.Sediment - value) < ProgrammingData.FloatModifiedCheck)
					return;

				_source.Sediment = value;
				OnPropertyChanged("Sediment");
				ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
			}
		}

		public float LevelOffset
		{
			get { return _source.LevelOffset; }
			set
			{
				if (Math.Abs(_source.LevelOffset - value) < ProgrammingData.FloatModifiedCheck)
					return;

				_source.LevelOffset = value;
				OnPropertyChanged("LevelOffset");
				ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
			}
		}

		public US9000MedianFilterSize MedianFilterLevel
		{
			get { return _source.MedianFilterLevel; }
			set
			{
				if (_source.MedianFilterLevel == value)
					return;

				_source.MedianFilterLevel = value;
				OnPropertyChanged("MedianFilterLevel");
				ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
			}
		}

		public int InputRejectionFilterSize
		{
			get
			{
				// Lazy load: the first read copies the source byte into the worker, and later
				// reads return the worker, even when it holds a value that was never written to
				// the source.
				if (!_inputRejectionFilterSize.HasValue)
					_inputRejectionFilterSize = _source.InputRejectionFilterSize;

				return _inputRejectionFilterSize.Value;
			}
			set
			{
				// Set the default value of '_inputRejectionFilterSize' if this property was never set before.
				_inputRejectionFilterSize = _source.InputRejectionFilterSize;

				// The comparison is made against the source value just reloaded, not the
				// previously cached entry. Typing the source's value back over an out-of-range
				// entry therefore returns here without raising PropertyChanged.
				if (value == _inputRejectionFilterSize)
					return;

				_inputRejectionFilterSize = value;
				// Only values that fit a byte are written to the source. Anything else, such as -1
				// or 300, stays in the worker where the indexer reports it, and the source keeps
				// its previous value; the modified bit is set either way.
				if (_inputRejectionFilterSize >= 0 && _inputRejectionFilterSize <= 255)
					_source.InputRejectionFilterSize = (byte)_inputRejectionFilterSize;

				ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
				OnPropertyChanged("InputRejectionFilterSize");
			}
		}

		/// <summary>
		/// The upper and lower sizes, NumberOfHolds, SampleRate and TransmitPower all follow the
		/// same cache, reload, compare and store pattern as InputRejectionFilterSize.
		/// </summary>
		public int InputRejectionFilterUpperSize
		{
			get
			{
				if (!_inputRejectionFilterUpperSize.HasValue)
					_inputRejectionFilterUpperSize = _source.InputRejectionFilterUpperSize;

				return _inputRejectionFilterUpperSize.Value;
			}
			set
			{
				// Set the default value of '_inputRejectionFilterUpperSize' if this property was never set before.
				_inputRejectionFilterUpperSize = _source.InputRejectionFilterUpperSize;

				if (value == _inputRejectionFilterUpperSize)
					return;

				_inputRejectionFilterUpperSize = value;
				if (_inputRejectionFilterUpperSize >= 0 && _inputRejectionFilterUpperSize <= 255)
					_source.InputRejectionFilterUpperSize = (byte)_inputRejectionFilterUpperSize;

				ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
				OnPropertyChanged("InputRejectionFilterUpperSize");
			}
		}

		public int InputRejectionFilterLowerSize
		{
			get
			{
				if (!_inputRejectionFilterLowerSize.HasValue)
					_inputRejectionFilterLowerSize = _source.InputRejectionFilterLowerSize;

				return _inputRejectionFilterLowerSize.Value;
			}
			set
			{
				// Set the default value of '_inputRejectionFilterLowerSize' if this property was never set before.
				_inputRejectionFilterLowerSize = _source.InputRejectionFilterLowerSize;

				if (value == _inputRejectionFilterLowerSize)
					return;

				_inputRejectionFilterLowerSize = value;
				if (_inputRejectionFilterLowerSize >= 0 && _inputRejectionFilterLowerSize <= 255)
					_source.InputRejectionFilterLowerSize = (byte)_inputRejectionFilterLowerSize;
	
				ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
				OnPropertyChanged("InputRejectionFilterLowerSize");
			}
		}

		public int NumberOfHolds
		{
			get
			{
				if (!_numberOfHolds.HasValue)
					_numberOfHolds = _source.NumberOfHolds;

				return _numberOfHolds.Value;
			}
			set
			{
				// Set the default value of '_numberOfHolds' if this property was never set before.
				_numberOfHolds = _source.NumberOfHolds;

				if (value == _numberOfHolds)
					return;

				_numberOfHolds = value;
				if (_numberOfHolds >= 0 && _numberOfHolds <= 255)
					_source.NumberOfHolds = (byte)_numberOfHolds;

				ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
				OnPropertyChanged("NumberOfHolds");
			}
		}

		public float ZeroLevelDistance
		{
			get
			{
				// Display value: the in-pipe offset is subtracted on read and added back on write,
				// so the source always holds the raw distance.
				if (Sensor == US9000SensorType.InPipe)
					return (_source.ZeroLevelDistance - InPipeSensorOffset);
				return _source.ZeroLevelDistance;
			}
			set
			{
				// The offset is applied before the tolerance check so the comparison is made in
				// stored units. Example: with InPipe, a value of 10 becomes 15.25 and is compared
				// against the stored distance.
				float val = (Sensor == US9000SensorType.InPipe) ? value + InPipeSensorOffset : value;
				if (Math.Abs(_source.ZeroLevelDistance - val) < ProgrammingData.FloatModifiedCheck)
					return;

				_source.ZeroLevelDistance = val; 
				OnPropertyChanged("ZeroLevelDistance");
				ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
			}
		}

		public int SampleRate
		{
			get
			{
				if (!_sampleRate.HasValue)
					_sampleRate = _source.SampleRate;

				return _sampleRate.Value;
			}
			set
			{
				// Set the default value of '_sampleRate' if this property was never set before.
				_sampleRate = _source.SampleRate;

				if (value == _sampleRate)
					return;

				_sampleRate = value;
				if (_sampleRate >= 0 && _sampleRate <= 255)
					_source.SampleRate = (byte)_sampleRate;

				ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
				OnPropertyChanged("SampleRate");
			}
		}

		public float MinimumDistance
		{
			get
			{
				if (Sensor == US9000SensorType.InPipe)
					return (_source.MinimumDistance - InPipeSensorOffset);
				return _source.MinimumDistance;
			}
			set
			{
				float val = (Sensor == US9000SensorType.InPipe) ? value + InPipeSensorOffset : value;
				if (Math.Abs(_source.MinimumDistance - val) < ProgrammingData.FloatModifiedCheck)
					return;

				_source.MinimumDistance = val; 
				OnPropertyChanged("MinimumDistance");
				// MaximumDistance is notified too because its validation message depends on the
				// minimum, and the MaximumDistance setter mirrors this.
				OnPropertyChanged("MaximumDistance");
				ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
			}
		}

		public float MaximumDistance
		{
			get
			{
				if (Sensor == US9000SensorType.InPipe)
					return (_source.MaximumDistance - InPipeSensorOffset);
				return _source.MaximumDistance;
			}
			set
			{

				float val = (Sensor == US9000SensorType.InPipe) ? value + InPipeSensorOffset : value;
				if (Math.Abs(_source.MaximumDistance - val) < ProgrammingData.FloatModifiedCheck)
					return;
				
				_source.MaximumDistance = val;
				OnPropertyChanged("MaximumDistance");
				OnPropertyChanged("MinimumDistance"); 
				ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
			}
		}

		public US9000GainProfileType GainProfile
		{
			get { return _source.GainProfile; }
			set
			{
				if (_source.GainProfile == value)
					return;

				_source.GainProfile = value;
				OnPropertyChanged("GainProfile");
				ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
			}
		}

		public int TransmitPower
		{
			get
			{
				if (!_transmitPower.HasValue)
					_transmitPower = _source.TransmitPower;

				return _transmitPower.Value;
			}
			set
			{
				// Set the default value of '_transmitPower' if this property was never set before.
				_transmitPower = _source.TransmitPower;

				if (value == _transmitPower)
					return;

				_transmitPower = value;
				if (_transmitPower >= 0 && _transmitPower <= 255)
					_source.TransmitPower = (byte)_transmitPower;

				ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
				OnPropertyChanged("TransmitPower");
			}
		}

		/// <summary>
		/// Upper bound for distance inputs in displayed units: 156 normally and 150.75 for in-pipe,
		/// matching the indexer's limits. The Sensor setter raises a change for it.
		/// </summary>
		public double DistanceUpperLimit
		{
			get
			{
				if (Sensor != US9000SensorType.InPipe)
					return 156.0f;
				return (156.0f - InPipeSensorOffset);
			}
		}

		/// <summary>
		/// Lower bound in displayed units: 5.25 for other sensors and 0 for in-pipe, where a
		/// displayed 0 equals a stored 5.25.
		/// </summary>
		public double DistanceLowerLimit
		{
			get
			{
				if (Sensor != US9000SensorType.InPipe)
					return InPipeSensorOffset;

				return 0.0f;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Resets tracking only; the source and the cached values are unchanged.
		/// </summary>
		public void ClearProgramSettingsModifiedFlags()
		{
			ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
		}

		/// <summary>
		/// Dropping the workers makes the next read of each limited property reload from the
		/// source, which is cleared right after. The final PropertyChanged with a null name tells
		/// bound views that all properties changed.
		/// </summary>
		public void Clear()
		{
			// Clear our properties with limited ranges
			_inputRejectionFilterSize = null;
			_inputRejectionFilterUpperSize = null;
			_inputRejectionFilterLowerSize = null;
			_numberOfHolds = null;
			_sampleRate = null;
			_transmitPower = null;

			// Clear our underlying source of data
			_source.Clear();

			// Send notification to clear all of our properties
			OnPropertyChanged(null);
		}
		#endregion
	}

	#endregion
}
