/*
 * Wraps a TIM9001Settings object for editing, exposing the Modbus address and baud rate as
 * bindable properties that write through to it. Each setter ignores an unchanged value, stores the
 * new one, raises PropertyChanged and ORs NonDestructiveModified into
 * ProgramSettingsModifiedFlags. The address is read lazily and cached, so Clear must drop the
 * cache as well as reset the wrapped object. Validate runs the same per-field rules as the
 * IDataErrorInfo indexer, so bindings and explicit checks agree.
 */
using System;
using System.ComponentModel;
using Garlavia.Melmedor.Infrastructure.ValidationRules;
using Modbus.Garlavia.NBL.RPTemplate;

namespace Garlavia.Melmedor.FL900.Programming
{
    public class IM9001Settings : INotifyPropertyChanged, IDataErrorInfo, IValidateData
    {
        /// <summary>
        /// Inclusive bounds checked only by the indexer. The setter accepts values outside them, so
        /// such an address is stored and then reported as an error.
        /// </summary>
        private const int MinModbusAddress = 1;
        private const int MaxModbusAddress = 247;

        private readonly TIM9001Settings _source;

        private SettingsModifiedType _programSettingsModifiedFlags;
        /// <summary>
        /// Null means the address has not been read yet. The getter fills it from the wrapped
        /// object on first access.
        /// </summary>
        private int? _modbusAddress;

        public IM9001Settings(TIM9001Settings source)
        {
            if (source == null)
            {
                throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.NBL.RPTemplate.TIM9001Settings'");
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
            // Copying the delegate to a local first means a handler removed on another thread
            // between the test and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }

        #endregion

        #region IDataErrorInfo

        /// <summary>
        /// Gets an error message indicating what is wrong with this object.
        /// </summary>
        /// <value>The error.</value>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the error message for the property with the given name.
        /// </summary>
        /// <value></value>
        public string this[string columnName]
        {
            get
            {
                string result = null;
                // Names other than the two below return null, which binding treats as valid.
                switch (columnName)
                {
                    case "ModbusAddress":
                        if (ModbusAddress < MinModbusAddress || ModbusAddress > MaxModbusAddress)
                        {
                            result = Infrastructure.Properties.Resources.FL900_Programming_IM9001Settings_FieldError_ModbusAddress;
                        }

                        break;
                    case "BaudRate":
                        // Any rate outside these five, such as 14400, yields the invalid-value
                        // message.
                        if (BaudRate != 1200 &&
                            BaudRate != 2400 &&
                            BaudRate != 4800 &&
                            BaudRate != 9600 &&
                            BaudRate != 19200)
                        {
                            result = Infrastructure.Properties.Resources.FL900_Programming_ValueInvalidMsg;
                        }

                        break;
                }

                return result;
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
            if (this["ModbusAddress"] != null)
            {
                return false;
            }

            if (this["BaudRate"] != null)
            {
                return false;
            }

            return true;
        }

        #endregion

        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get { return _programSettingsModifiedFlags; }
            private set
            {
                // The field changes in two cases: a reset to NothingModified while a modified bit
                // is set, or a value that holds a bit not already present. Because callers use |=,
                // the event fires only the first time a bit is added, so repeated edits raise it
                // once.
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

        public int ModbusAddress
        {
            get
            {
                if (_modbusAddress == null)
                {
                    _modbusAddress = _source.ModbusAddress;
                }

                return _modbusAddress.Value;
            }

            set
            {
                // Comparing through the getter loads the cache, so the first write compares
                // against the wrapped object's value.
                if (value == ModbusAddress)
                {
                    return;
                }

                _modbusAddress = value;
                // Only byte-sized values reach the wrapped object. Setting 300 leaves it
                // unchanged, while the getter returns 300 and the indexer reports an error. 0 is
                // written but still fails the 1 to 247 rule.
                if (_modbusAddress >= 0 && _modbusAddress <= 255)
                {
                    _source.ModbusAddress = Convert.ToByte(_modbusAddress);
                }

                OnPropertyChanged("ModbusAddress");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public int BaudRate
        {
            get
            {
                return (int)_source.BaudRate;
            }

            set
            {
                var temp = (uint)value;
                if (_source.BaudRate == temp)
                {
                    return;
                }

                _source.BaudRate = temp;
                OnPropertyChanged("BaudRate");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public void ClearProgramSettingsModifiedFlags()
        {
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        public void Clear()
        {
            // Without dropping the cache, the next ModbusAddress read would return the edited
            // value instead of the cleared one.
            _modbusAddress = null;
            _source.Clear();
            // A null name tells bindings that every property may have changed. The modified flags
            // are left unchanged.
            OnPropertyChanged(null);
        }
    }
}
