/*
 * Wraps pH sensor settings for binding and validation: channel source, AC frequency and power
 * mode. Setters compare with the source, raise PropertyChanged and set the non-destructive
 * modified flag. Validation is driven by reflection: both Validate overloads ask the
 * IDataErrorInfo indexer about every public property name of this class. A rule added to the
 * indexer is therefore picked up without changing them. With the indexer returning null for every
 * name, both report valid.
 */
using Garlavia.Melmedor.Infrastructure.ValidationRules;
using Garlavia.Melmedor.Infrastructure.ViewModel;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.ProgramSettings;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Garlavia.Melmedor.FS950.Programming
{
    public class pHSettings : INotifyPropertyChanged, IDataErrorInfo, IValidateData, IValidateDataWithErrorMessages
    {
        #region Fields

        /// <summary>
        /// Settings reached through the interface. The wrapper keeps no copies of their values.
        /// </summary>
        private readonly IpHSensorSettings _source;

        private readonly IFormatProvider _enUSCultureInfo;
        private SettingsModifiedType _programSettingsModifiedFlags;

        #endregion

        #region Constructor

        public pHSettings
            (IpHSensorSettings source)
        {
            if (source == null)
            {
                throw new ArgumentException(
                    "source must be an instance of 'Modbus.Garlavia.FS950.Programming.pHSensorSettings'");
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

        #region IDataErrorInfo interface implementation

        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Returns null for every name, so no property reports an error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                return null;
            }
        }

        #endregion

        #region IValidateData interface implementation
        #region Same as IsValid , don't add more validation..
        public bool Validate()
        {
            // Reflection lists every public property of pHSettings, including Error,
            // ProgramSettingsModifiedFlags and the indexer itself under the name Item. Each of
            // those names is passed to the indexer.
            return typeof(pHSettings).GetProperties().All(p => this[p.Name] == null);
        }

        #region IValidateDataWithErrorMessages methods

        public bool Validate(out string errorMessage)
        {
            errorMessage = string.Empty;

            foreach (var p in typeof(pHSettings).GetProperties())
            {
                if (this[p.Name] != null)
                {
                    // Builds one line per failing property, joined by newline characters. Two
                    // failures give the first name followed by " in pH Settings under Sensor Tab",
                    // a newline, then the same text for the second name.
                    errorMessage = errorMessage == string.Empty ? p.Name + " in pH Settings under Sensor Tab" : errorMessage + "\n" + p.Name + " in pH Settings under Sensor Tab";
                }
            }

            if (errorMessage == string.Empty)
            {
                return true;
            }

            return false;
        }

        #endregion

        #endregion
        #endregion
        #region Public Properties

        [IgnoreDirty]
        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get { return _programSettingsModifiedFlags; }
            // NothingModified clears any set modified bit and notifies. A value whose bits are all
            // present already is ignored. Otherwise the new bits are stored with one notification.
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

        public ChannelSourceType ChannelSource
        {
            get { return _source.ChannelSource; }
            set
            {
                if (_source.ChannelSource == value)
                {
                    return;
                }

                OnPropertyChanged("ChannelSource");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public pHAcFrequencyType pHAcFrequency
        {
            get { return _source.AcFrequency; }
            set
            {
                if (_source.AcFrequency == value)
                {
                    return;
                }

                // Written to the source before notifying, so PropertyChanged handlers read the new
                // value.
                _source.AcFrequency = value;
                OnPropertyChanged("pHAcFrequency");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public pHPowerModeType pHPowerMode
        {
            get { return _source.PowerMode; }
            set
            {
                if (_source.PowerMode == value)
                {
                    return;
                }

                _source.PowerMode = value;
                OnPropertyChanged("pHPowerMode");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        #endregion Public Properties

        #region Implementation of IDataModelAccessors

        public void ClearProgramSettingsModifiedFlags()
        {
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        public void Clear()
        {
            // Resets the source's settings, then a null-name notification makes bindings reread
            // all properties. The modified flags stay set.
            _source.Clear();
            OnPropertyChanged(null);
        }

        #endregion
    }
}
