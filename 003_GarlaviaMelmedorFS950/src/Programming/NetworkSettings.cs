/*
 * Exposes network settings for binding and validation: modem frequency, server port and address,
 * and four modem parameter strings. Setters write through to the source, raise PropertyChanged and
 * set the non-destructive modified flag. Apart from the port's ushort conversion, they do not
 * reject bad input. Validation happens afterwards. The IDataErrorInfo indexer checks the port
 * range and the address format, and both Validate overloads call that indexer, so it is the one
 * place where these rules live. The logger comes from ServiceLocator.Current at construction, so
 * the locator must be configured before an instance is created.
 */
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.ValidationRules;
using Garlavia.Melmedor.Infrastructure.ViewModel;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.GeneralSettings;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Net;

namespace Garlavia.Melmedor.FS950.Programming
{
    public class NetworkSettings : INotifyPropertyChanged, IDataErrorInfo, IValidateData, IValidateDataWithErrorMessages
    {
        #region Fields

        private readonly ILoggerFacade _logger;
        private readonly Modbus.Garlavia.FS950.GeneralSettings.NetworkSettings _source;

        private readonly IFormatProvider _enUSCultureInfo;
        private SettingsModifiedType _programSettingsModifiedFlags;

        #endregion

        #region Constructor

        public NetworkSettings
            (Modbus.Garlavia.FS950.GeneralSettings.NetworkSettings source)
        {
            if (source == null)
            {
                throw new ArgumentException(
                    "source must be an instance of 'Modbus.Garlavia.FS950.ProgramSettings.NetworkSettings'");
            }

            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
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

        #region IDataErrorInfo interface implementation

        [IgnoreDirty]
        public string Error
        {
            // No object-level error is reported; only the indexer's per-property errors are.
            get { return null; }
        }

        [IgnoreDirty]
        public string this[string columnName]
        {
            get
            {
                string result = null;

                // Only these two names are checked. Any other name returns null, which
                // IDataErrorInfo treats as valid.
                switch (columnName)
                {
                    case "ServerPortNumber":
                        // The accepted range is 1024 to 65535: 80 gets the port error, while 1024
                        // and 65535 pass.
                        if (ServerPortNumber < 1024 || ServerPortNumber > 65535)
                        {
                            result = Resources.FS950_Programming_NetworkSettings_FieldError_ServerPortNumber;
                        }
                        break;
                    case "ServerIPAddress":
                        // A format check only, done through IPAddress.TryParse.
                        if (!IsValidIpAddress(ServerIPAddress))
                        {
                            result = Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;
                }

                return result;
            }
        }

        #endregion

        #region IValidateData interface implementation

        public bool Validate()
        {
            // Same checks as the indexer, stopping at the first failure.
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

        #region IValidateDataWithErrorMessages methods

        public bool Validate(out string errorMessage)
        {
            errorMessage = string.Empty;

            if (this["ServerPortNumber"] != null)
            {
                // Each message is prefixed with a newline character. With both fields bad, the
                // text is a newline, the port message, another newline, then the address message.
                errorMessage = "\n" + Resources.FS950_Programming_NetworkSettings_ErrorServerPortNumber;
            }

            if (this["ServerIPAddress"] != null)
            {
                errorMessage += "\n" + Resources.FS950_Programming_NetworkSettings_ErrorServerIPAddress;
            }

            // An empty message means neither check appended anything.
            if (errorMessage == string.Empty)
            {
                return true;
            }

            return false;
        }

        #endregion

        #endregion

        #region Public Properties

        [IgnoreDirty]
        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get { return _programSettingsModifiedFlags; }
            // A NothingModified request clears any set modified bit and notifies. A value whose
            // bits are all already present is ignored. Otherwise the new bits are stored and one
            // notification follows.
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

        public Modbus.Garlavia.FS950.GeneralSettings.NetworkSettings.eFrequencyID ModemFrequency
        {
            get { return _source.ModemFrequency; }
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
            get { return _source.ServerPortNumber; }
            set
            {
                if (_source.ServerPortNumber == value)
                {
                    return;
                }

                if (value > ushort.MaxValue || value < ushort.MinValue)
                {
                    _source.ServerPortNumber = 0;
                }

                // Convert.ToUInt16 throws OverflowException for values below 0 or above 65535.
                // Values from 0 to 1023 are stored here and only flagged later by the indexer.
                _source.ServerPortNumber = Convert.ToUInt16(value, _enUSCultureInfo);

                OnPropertyChanged("ServerPortNumber");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public string ServerIPAddress
        {
            get { return _source.ServerIPAddress; }
            set
            {
                // Any different text is stored, including a malformed address, and is checked
                // later through the indexer.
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
            // The four ModemParameterString properties map to indexes 0 to 3 of the source's
            // array, which must hold at least four entries.
            get { return _source.ModemParameterStrings[0]; }
            set
            {
                if (_source.ModemParameterStrings[0] == value)
                {
                    return;
                }

                _source.ModemParameterStrings[0] = value;
                OnPropertyChanged("ModemParameterString1");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public string ModemParameterString2
        {
            get { return _source.ModemParameterStrings[1]; }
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
            get { return _source.ModemParameterStrings[2]; }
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
            get { return _source.ModemParameterStrings[3]; }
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

        #endregion Public Properties

        #region Implementation of IDataModelAccessors

        public void ClearProgramSettingsModifiedFlags()
        {
            // Uses the setter's reset branch, so listeners hear of it only when a modified bit was
            // set.
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        public void Clear()
        {
            _source.Clear();
            // A null name tells listeners that every property may have changed. The modified flags
            // are not reset here.
            OnPropertyChanged(null);
        }

        #endregion

        #region Private Methods

        private static bool IsValidIpAddress(string ipAddress)
        {
            IPAddress address;
            // TryParse accepts IPv4 and IPv6 text, including shorthand IPv4 forms such as a single
            // number, and returns false for null. The parsed address itself is discarded.
            return IPAddress.TryParse(ipAddress, out address);
        }

        #endregion
    }
}
