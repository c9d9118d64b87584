/*
 * Wraps a TLogChannel for editing, with bindable properties that write straight through to the
 * wrapped object. Each setter returns early on an unchanged value; otherwise it stores the value,
 * raises PropertyChanged and adds a modified flag. The properties that choose what is logged (data
 * source, sensor type, parameter type) add DestructiveModified, while the unit and both logging
 * intervals add NonDestructiveModified. The flags therefore record which kind of change the
 * channel has had until ClearProgramSettingsModifiedFlags resets them.
 */
using System;
using System.ComponentModel;
using Garlavia.Melmedor.Infrastructure.ValidationRules;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.RPTemplate;
using static Modbus.Garlavia.NBL.TNBLDataParamTypes;
using static Modbus.Garlavia.NBL.TNBLDataSource;
using static Modbus.Garlavia.NBL.TNBLSensorTypes;
using static Modbus.Garlavia.NBL.TNBLUnits;

namespace Garlavia.Melmedor.FL900.Programming
{
    public class LogChannel : INotifyPropertyChanged, IValidateData
    {
        /// <summary>
        /// No value is copied locally, so every read reflects the wrapped object's current state.
        /// </summary>
        private readonly TLogChannel _source;

        private SettingsModifiedType _programSettingsModifiedFlags;

        public LogChannel(TLogChannel source)
        {
            if (source == null)
            {
                throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.NBL.RPTemplate.TLogChannel'");
            }

            _source = source;
        }

        #region INotifyPropertyChanged

        /// <summary>
        /// Mark as OnPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notify the changes.
        /// </summary>
        /// <param name="propertyName">Changed property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }

        #endregion

        #region IValidateData

        /// <summary>
        /// Validation is data.
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // Always returns true because no field of a log channel is checked, so a group
            // validation never fails on this object.
            return true;
        }

        #endregion

        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get { return _programSettingsModifiedFlags; }
            private set
            {
                // An event is raised only on a real change: a reset that clears a set modified
                // bit, or an OR that adds a new bit. Once DestructiveModified is set, a later unit
                // or interval edit still adds its own bit and notifies.
                if ((_programSettingsModifiedFlags & (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified)) != 0 &&
                    value == SettingsModifiedType.NothingModified)
                {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                }
                else if ((_programSettingsModifiedFlags & value) != value)
                {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                }
            }
        }

        public eDataSourceID DataSource
        {
            get { return _source.DataSource; }

            set
            {
                if (_source.DataSource == value)
                {
                    return;
                }

                _source.DataSource = value;
                OnPropertyChanged("DataSource");
                // Marked destructive, unlike the unit and interval setters below. The flag stays
                // set until ClearProgramSettingsModifiedFlags.
                ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
            }
        }

        public eSensorTypeID SensorType
        {
            get { return _source.SensorType; }

            set
            {
                if (_source.SensorType == value)
                {
                    return;
                }

                _source.SensorType = value;
                OnPropertyChanged("SensorType");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
            }
        }

        public eDataParamID ParameterType
        {
            get { return _source.ParameterType; }

            set
            {
                if (_source.ParameterType == value)
                {
                    return;
                }

                _source.ParameterType = value;
                OnPropertyChanged("ParameterType");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
            }
        }

        public eNBLUnitID Unit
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
                // Unit changes on their own never set DestructiveModified.
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public eLoggingInterval PrimaryInterval
        {
            get { return _source.PrimaryInterval; }

            set
            {
                if (_source.PrimaryInterval == value)
                {
                    return;
                }

                _source.PrimaryInterval = value;
                OnPropertyChanged("PrimaryInterval");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public eLoggingInterval SecondaryInterval
        {
            get { return _source.SecondaryInterval; }

            set
            {
                if (_source.SecondaryInterval == value)
                {
                    return;
                }

                _source.SecondaryInterval = value;
                OnPropertyChanged("SecondaryInterval");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public void ClearProgramSettingsModifiedFlags()
        {
            // Resets both bits together; there is no way to clear only one kind of modification.
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        public void Clear()
        {
            // Resets the wrapped channel in place. The modified flags are not touched, so they may
            // still report changes after a clear.
            _source.Clear();
            // A null name asks bindings to re-read every property from the cleared object.
            OnPropertyChanged(null);
        }
    }
}
