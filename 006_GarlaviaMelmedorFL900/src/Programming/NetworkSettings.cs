/*
 * Wraps a TNetworkSettings for editing the modem frequency, server port, server IP address and
 * four modem parameter strings as bindable properties that write through to the wrapped object.
 * Every setter ignores an unchanged value; otherwise it stores the value, raises PropertyChanged
 * and adds NonDestructiveModified to the modified flags. The port setter converts an int to UInt16
 * and substitutes 0 when the value does not fit. The IDataErrorInfo indexer then reports ports
 * outside 1024 to 65535 and text that IPAddress cannot parse. Validate calls the indexer for those
 * two fields, so bound controls and explicit validation share one rule set.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Net;
using Garlavia.Melmedor.Infrastructure.ValidationRules;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL.RPTemplate;

namespace Garlavia.Melmedor.FL900.Programming
{
    public class NetworkSettings : INotifyPropertyChanged, IDataErrorInfo, IValidateData
    {
        private readonly ILoggerFacade _logger;
        private readonly TNetworkSettings _source;
        /// <summary>
        /// Format provider passed to Convert.ToUInt16 when storing the port.
        /// </summary>
        private readonly IFormatProvider _enUSCultureInfo;

        private SettingsModifiedType _programSettingsModifiedFlags;

        public NetworkSettings(TNetworkSettings source)
        {
            if (source == null)
            {
                throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.NBL.RPTemplate.TNetworkSettings'");
            }

            // Resolved at construction, so building an instance fails if no ILoggerFacade can be
            // obtained from ServiceLocator.Current.
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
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
                switch (columnName)
                {
                    case "ServerPortNumber":
                        // Read back through the getter, so a value the setter replaced with 0 is
                        // what gets checked here, and it fails.
                        int number = ServerPortNumber;

                        // According to "7. TLogNetworkSettings" of T5X02.2xx_RP Programming Manual,
                        // the valid range is: 1024 - 65535

                        if (number < 1024 || number > 65535)
                        {
                            result = Infrastructure.Properties.Resources.FL900_Programming_NetworkSettings_FieldError_ServerPortNumber;
                        }

                        break;

                    case "ServerIPAddress":
                        // IPAddress.TryParse accepts both IPv4 and IPv6 text. Null or unparsable
                        // text gives the invalid-value message.
                        if (!IsValidIpAddress(ServerIPAddress))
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
            // Returns false at the first field with a message. Only these two fields are checked,
            // so the modem strings and frequency never fail validation.
            if (this["ServerPortNumber"] != null)
            {
                return false;
            }

            if (this["ServerIPAddress"] != null)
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
                // The first branch clears a set modified bit; the second stores any value carrying
                // a bit not yet present. A |= of a bit already set leaves current & value equal to
                // value, so neither branch runs and no event is raised.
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

        public TNetworkSettings.eFrequencyID ModemFrequency
        {
            get
            {
                return _source.ModemFrequency;
            }

            set
            {
                if (_source.ModemFrequency == value)
                {
                    return;
                }

                _source.ModemFrequency = value;
                OnPropertyChanged("ModemFrequency");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public int ServerPortNumber
        {
            get
            {
                return _source.ServerPortNumber;
            }
            
            set
            {
                // The equality test uses the int before any range handling. So setting 70000 while
                // 0 is stored stores 0 again and still raises the change and sets the flag.
                if (_source.ServerPortNumber == value)
                {
                    return;
                }

                // Outside 0 to 65535, Convert.ToUInt16 would throw OverflowException, so such
                // values become 0. For example, -5 and 70000 both store 0, which the indexer then
                // reports as out of range.
                if (value < 0 || value > 65535)
                {
                    _source.ServerPortNumber = 0;
                }
                else
                {
                    _source.ServerPortNumber = Convert.ToUInt16(value, _enUSCultureInfo);
                }

                OnPropertyChanged("ServerPortNumber");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public string ServerIPAddress
        {
            get
            {
                return _source.ServerIPAddress;
            }

            set
            {
                if (_source.ServerIPAddress == value)
                {
                    return;
                }

                _source.ServerIPAddress = value;
                OnPropertyChanged("ServerIPAddress");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public string ModemParameterString1
        {
            get
            {
                // The four string properties map to indexes 0 to 3 of the wrapped
                // ModemParameterStrings collection; index N-1 backs ModemParameterStringN.
                return _source.ModemParameterStrings[0];
            }

            set
            {
                // The == operator compares strings ordinally and case-sensitively, so a change
                // only in letter case still counts as a change.
                if (_source.ModemParameterStrings[0] == value)
                {
                    return;
                }

                // Writes the element in place in the wrapped object's collection.
                _source.ModemParameterStrings[0] = value;
                OnPropertyChanged("ModemParameterString1");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public string ModemParameterString2
        {
            get
            {
                return _source.ModemParameterStrings[1];
            }

            set
            {
                if (_source.ModemParameterStrings[1] == value)
                {
                    return;
                }

                _source.ModemParameterStrings[1] = value;
                OnPropertyChanged("ModemParameterString2");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public string ModemParameterString3
        {
            get
            {
                return _source.ModemParameterStrings[2];
            }

            set
            {
                if (_source.ModemParameterStrings[2] == value)
                {
                    return;
                }

                _source.ModemParameterStrings[2] = value;
                OnPropertyChanged("ModemParameterString3");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public string ModemParameterString4
        {
            get
            {
                return _source.ModemParameterStrings[3];
            }

            set
            {
                if (_source.ModemParameterStrings[3] == value)
                {
                    return;
                }

                _source.ModemParameterStrings[3] = value;
                OnPropertyChanged("ModemParameterString4");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public void ClearProgramSettingsModifiedFlags()
        {
            // Routed through the setter, so a notification is raised only if a modified bit was
            // set.
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        public void Clear()
        {
            // The wrapped object is reset in place, and the modified flags keep their value.
            _source.Clear();
            // A null name tells bindings to refresh every property, including the validation
            // messages from the indexer.
            OnPropertyChanged(null);
        }

        private static bool IsValidIpAddress(string ipAddress)
        {
            IPAddress address;
            // The parsed address is discarded; only whether parsing succeeded matters.
            bool isSuccessful = IPAddress.TryParse(ipAddress, out address);
            return isSuccessful;
        }
    }
}
