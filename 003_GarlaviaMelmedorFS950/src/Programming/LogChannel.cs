/*
 * Wraps one log channel's program settings for binding. Each setter writes straight through to the
 * underlying settings object, raises PropertyChanged for that property and marks the channel
 * modified. Changes to the data source, sensor or parameter set the destructive flag, while unit
 * and interval changes set only the non-destructive one. The flags accumulate until
 * ClearProgramSettingsModifiedFlags resets them. Clear resets the underlying settings but leaves
 * the flags as they are.
 */
using Garlavia.Melmedor.Infrastructure.ValidationRules;
using Garlavia.Melmedor.Infrastructure.ViewModel;
using Modbus.Garlavia;
using Modbus.Garlavia.FS950.Enumerations;
using System.ComponentModel;

namespace Garlavia.Melmedor.FS950.Programming
{
    public class LogChannel : INotifyPropertyChanged, IValidateData, IValidateDataWithErrorMessages
    {
        #region Fields

        /// <summary>
        /// Underlying settings object that every property reads and writes directly, so this
        /// wrapper keeps no copy of the values.
        /// </summary>
        private readonly Modbus.Garlavia.FS950.ProgramSettings.LogChannel _source;

        /// <summary>
        /// Accumulated modification bits, changed only through the private
        /// ProgramSettingsModifiedFlags setter.
        /// </summary>
        private SettingsModifiedType _programSettingsModifiedFlags;

        #endregion

        #region Constructor

        public LogChannel
            (Modbus.Garlavia.FS950.ProgramSettings.LogChannel source)
        {
            if (source == null)
            {
                throw new System.ArgumentException("source must be an instance of 'Modbus.Garlavia.FS950.ProgramSettings.LogChannel'");
            }

            _source = source;
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler == null)
            {
                return;
            }

            var args = new PropertyChangedEventArgs(propertyName);
            handler(this, args);
        }

        #endregion

        #region IValidateData interface implementation

        /// <summary>
        /// Log channel settings have no checks. Both overloads report valid, and the second returns
        /// an empty message.
        /// </summary>
        public bool Validate()
        {
            return true;
        }

        public bool Validate(out string errorMessage)
        {
            errorMessage = string.Empty;
            return true;
        }

        #endregion

        #region Public Properties

        [IgnoreDirty]
        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get { return _programSettingsModifiedFlags; }
            // Setters call this as ProgramSettingsModifiedFlags |= flag, so value is the old bits
            // plus one more. Example: the flags hold NonDestructiveModified and a destructive
            // change arrives. Value then carries both bits and old & value is only
            // NonDestructiveModified, so both bits are stored and one notification is raised.
            private set
            {
                // Reset path: a request for NothingModified while either modified bit is set
                // stores it directly and notifies.
                if ((_programSettingsModifiedFlags & (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified)) != 0 && value == SettingsModifiedType.NothingModified)
                {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                    return;
                }

                // When every bit in value is already set, nothing is stored and no event is
                // raised, so repeated edits of the same kind notify only once.
                if ((_programSettingsModifiedFlags & value) == value)
                {
                    return;
                }

                _programSettingsModifiedFlags = value;
                OnPropertyChanged("ProgramSettingsModifiedFlags");
            }
        }

        public ChannelSourceType DataSource
        {
            get { return _source.LogChannelSource; }
            set
            {
                // An unchanged value returns early, so neither PropertyChanged nor the modified
                // flag fires.
                if (_source.LogChannelSource == value)
                {
                    return;
                }

                _source.LogChannelSource = value;
                OnPropertyChanged("DataSource");
                // Data source, sensor and parameter changes count as destructive. Unit and both
                // intervals below count only as non-destructive.
                ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
            }
        }

        public SensorType SensorType
        {
            get { return _source.LogChannelSensor; }
            set
            {
                if (_source.LogChannelSensor == value)
                {
                    return;
                }

                _source.LogChannelSensor = value;
                OnPropertyChanged("SensorType");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
            }
        }

        public ChannelType ParameterType
        {
            get { return _source.LogChannelParameter; }
            set
            {
                if (_source.LogChannelParameter == value)
                {
                    return;
                }

                _source.LogChannelParameter = value;
                OnPropertyChanged("ParameterType");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
            }
        }

        public UnitType Unit
        {
            get { return _source.Unit; }
            set
            {
                if (_source.Unit == value)
                {
                    return;
                }

                _source.Unit = value;
                OnPropertyChanged("Unit");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public LoggingIntervalType PrimaryInterval
        {
            get { return _source.LogChannelPrimaryInterval; }
            set
            {
                if (_source.LogChannelPrimaryInterval == value)
                {
                    return;
                }

                _source.LogChannelPrimaryInterval = value;
                OnPropertyChanged("PrimaryInterval");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public LoggingIntervalType SecondaryInterval
        {
            get { return _source.LogChannelSecondaryInterval; }
            set
            {
                if (_source.LogChannelSecondaryInterval == value)
                {
                    return;
                }

                _source.LogChannelSecondaryInterval = value;
                OnPropertyChanged("SecondaryInterval");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        #endregion Public Properties

        #region Implementation of IDataModelAccessors

        public void ClearProgramSettingsModifiedFlags()
        {
            // Goes through the setter's reset branch, which notifies only when a modified bit was
            // set.
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        public void Clear()
        {
            // A null name tells listeners that every property may have changed. The modified flags
            // are left unchanged.
            _source.Clear();
            OnPropertyChanged(null);
        }

        #endregion
    }
}
