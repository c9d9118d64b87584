/*
 * Wraps a serial port's program settings for binding: protocol, baud rates, parity, response-time
 * limits and register order. Each setter returns early on an unchanged value; otherwise it writes
 * through to the source, raises PropertyChanged and sets the non-destructive modified flag. No
 * port change is ever marked destructive. The two response-time setters convert their int to
 * ushort before comparing. Both Validate overloads accept every state, so out-of-range input
 * surfaces only as a conversion exception from those two setters.
 */
using Garlavia.Melmedor.Infrastructure.ValidationRules;
using Garlavia.Melmedor.Infrastructure.ViewModel;
using Modbus.Garlavia.FS950.Enumerations;
using System;
using System.ComponentModel;
using System.Globalization;

namespace Garlavia.Melmedor.FS950.Programming
{
    public class PortSettings : INotifyPropertyChanged, IValidateData, IValidateDataWithErrorMessages
    {
        #region Fields

        /// <summary>
        /// Underlying settings that every property reads and writes directly.
        /// </summary>
        private readonly Modbus.Garlavia.FS950.ProgramSettings.PortSettings _source;

        /// <summary>
        /// en-US format provider passed to Convert.ToUInt16 in the response-time setters.
        /// </summary>
        private readonly IFormatProvider _enUSCultureInfo;
        private SettingsModifiedType _programSettingsModifiedFlags;

        #endregion

        #region Constructor

        public PortSettings
            (Modbus.Garlavia.FS950.ProgramSettings.PortSettings source)
        {
            if (source == null)
            {
                throw new ArgumentException(
                    "source must be an instance of 'Modbus.Garlavia.FS950.ProgramSettings.TPortSettings'");
            }

            _source = source;

            _enUSCultureInfo = CultureInfo.GetCultureInfo("en-US");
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
        /// No port checks exist, so both overloads report valid, the second with an empty message.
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
            // A later Parity change made while NonDestructiveModified is already set asks for the
            // same bits. The subset test below then matches, and no second notification is raised.
            // A NothingModified request while a modified bit is set clears the flags and notifies.
            private set
            {
                if ((_programSettingsModifiedFlags & (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified)) != 0 && value == SettingsModifiedType.NothingModified)
                {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                    return;
                }

                if ((_programSettingsModifiedFlags & value) == value)
                {
                    return;
                }

                _programSettingsModifiedFlags = value;
                OnPropertyChanged("ProgramSettingsModifiedFlags");
            }
        }

        public CommProtocol ProtocolType
        {
            get { return _source.ProtocolType; }
            set
            {
                if (_source.ProtocolType == value)
                {
                    return;
                }

                _source.ProtocolType = value;
                OnPropertyChanged("ProtocolType");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public BaudRateType BaudRate
        {
            get { return _source.BaudRate; }
            set
            {
                if (_source.BaudRate == value)
                {
                    return;
                }

                _source.BaudRate = value;
                OnPropertyChanged("BaudRate");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public BaudRateType MaxBaudRate
        {
            get { return _source.MaxBaudRate; }
            set
            {
                if (_source.MaxBaudRate == value)
                {
                    return;
                }

                _source.MaxBaudRate = value;
                OnPropertyChanged("MaxBaudRate");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public ParityType Parity
        {
            get { return _source.Parity; }
            set
            {
                if (_source.Parity == value)
                {
                    return;
                }

                _source.Parity = value;
                OnPropertyChanged("Parity");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public int MinResponseTime
        {
            get { return _source.MinResponseTime; }
            set
            {
                // Conversion happens before the equality check. -1 or 70000 throw
                // OverflowException and leave the source unchanged, while 500 becomes ushort 500
                // and is then compared.
                var result = Convert.ToUInt16(value, _enUSCultureInfo);

                if (_source.MinResponseTime == result)
                {
                    return;
                }

                _source.MinResponseTime = result;
                OnPropertyChanged("MinResponseTime");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public int MaxResponseTime
        {
            get { return _source.MaxResponseTime; }
            set
            {
                // Same conversion rule as MinResponseTime, applied without reference to the
                // minimum.
                var result = Convert.ToUInt16(value, _enUSCultureInfo);

                if (_source.MaxResponseTime == result)
                {
                    return;
                }

                _source.MaxResponseTime = result;
                OnPropertyChanged("MaxResponseTime");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public EndianOrderType RegisterOrder
        {
            get { return _source.RegisterOrder; }
            set
            {
                if (_source.RegisterOrder == value)
                {
                    return;
                }

                _source.RegisterOrder = value;
                OnPropertyChanged("RegisterOrder");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        #endregion Public Properties

        #region Implementation of IDataModelAccessors

        /// <summary>
        /// Routes through the setter's reset branch.
        /// </summary>
        public void ClearProgramSettingsModifiedFlags()
        {
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        public void Clear()
        {
            // Resets the underlying settings, then a null-name notification makes bindings reread
            // every property. The modified flags stay as they are.
            _source.Clear();
            OnPropertyChanged(null);
        }

        #endregion
    }
}
