/*
 * Wraps a TPortSettings so that a port's protocol, speed, parity, response-time and register-order
 * settings can be edited through bindable properties that write straight through to it. Each
 * setter returns early on an unchanged value; otherwise it stores the value, raises
 * PropertyChanged and adds NonDestructiveModified to the modified flags. The two response times
 * are taken as int for binding and converted to UInt16 before comparison, so out-of-range input
 * throws before anything changes. Validate always succeeds, and no field produces error messages.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Garlavia.Melmedor.Infrastructure.ValidationRules;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.RPTemplate;

namespace Garlavia.Melmedor.FL900.Programming
{
    public class PortSettings : INotifyPropertyChanged, IValidateData
    {
        /// <summary>
        /// All property values live in this wrapped object; none are cached here.
        /// </summary>
        private readonly TPortSettings _source;
        /// <summary>
        /// Format provider for Convert.ToUInt16 in the response-time setters.
        /// </summary>
        private readonly IFormatProvider _enUSCultureInfo;

        private SettingsModifiedType _programSettingsModifiedFlags;

        public PortSettings(TPortSettings source)
        {
            if (source == null)
            {
                throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.NBL.RPTemplate.TPortSettings'");
            }

            _source = source;
            _enUSCultureInfo = CultureInfo.GetCultureInfo("en-US");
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
            // Taking a snapshot of the delegate makes the null check and the call see the same
            // handler list.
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
            // Returns true for any state of the wrapped object.
            return true;
        }

        #endregion

        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get { return _programSettingsModifiedFlags; }
            private set
            {
                // Because callers OR in a single bit, an event is raised once per bit. Second and
                // later edits find the bit already in place and leave the field as it is.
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

        public eCommProtocol ProtocolType
        {
            get
            {
                return _source.ProtocolType;
            }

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

        public eCommBaudRate BaudRate
        {
            get
            {
                return _source.BaudRate;
            }

            set
            {
                // BaudRate and MaxBaudRate are stored independently; setting one never adjusts the
                // other.
                if (_source.BaudRate == value)
                {
                    return;
                }

                _source.BaudRate = value;
                OnPropertyChanged("BaudRate");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public eCommBaudRate MaxBaudRate
        {
            get
            {
                return _source.MaxBaudRate;
            }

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

        public eCommParity Parity
        {
            get
            {
                return _source.Parity;
            }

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
            get
            {
                return _source.MinResponseTime;
            }

            set
            {
                // Convert.ToUInt16 throws OverflowException for values below 0 or above 65535,
                // such as -1 or 70000. This happens before the comparison, so the wrapped object,
                // the event and the flags all stay unchanged.
                var temp = Convert.ToUInt16(value, _enUSCultureInfo);
                if (_source.MinResponseTime == temp)
                {
                    return;
                }

                _source.MinResponseTime = temp;
                OnPropertyChanged("MinResponseTime");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public int MaxResponseTime
        {
            get
            {
                return _source.MaxResponseTime;
            }

            set
            {
                // Same conversion and overflow behaviour as MinResponseTime. The two times are not
                // compared with each other here.
                var temp = Convert.ToUInt16(value, _enUSCultureInfo);
                if (_source.MaxResponseTime == temp)
                {
                    return;
                }

                _source.MaxResponseTime = temp;
                OnPropertyChanged("MaxResponseTime");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public eRegisterOrder RegisterOrder
        {
            get
            {
                return _source.RegisterOrder;
            }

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

        public void ClearProgramSettingsModifiedFlags()
        {
            // Routed through the property, so a notification fires only if a modified bit was
            // actually cleared.
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        public void Clear()
        {
            // Resets the wrapped port settings and leaves the flags as they were.
            _source.Clear();
            // A null name makes bindings re-read every property.
            OnPropertyChanged(null);
        }
    }
}
