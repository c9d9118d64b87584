/*
 * Exposes the SMS part of a program template for editing. Its two string properties read and write
 * straight through to the wrapped TSMSSettings, so edits change the template object itself. Each
 * real change raises that property's event and then marks the object NonDestructiveModified, and
 * ClearProgramSettingsModifiedFlags resets the mark.
 */
using System;
using System.ComponentModel;
using Garlavia.Melmedor.Infrastructure.ValidationRules;
using Modbus.Garlavia.NBL.RPTemplate;

namespace Garlavia.Melmedor.FL900.Programming
{
    public class SmsSettings : INotifyPropertyChanged, IValidateData
    {
        #region Private Fields

        /// <summary>
        /// The wrapped template object; it is readonly, so every edit lands on the instance passed
        /// to the constructor.
        /// </summary>
        private readonly TSMSSettings _source;
        private SettingsModifiedType _programSettingsModifiedFlags;        

        #endregion

        #region Constructor

        public SmsSettings(TSMSSettings source)
        {
            // A null source is rejected here because every property dereferences _source without a
            // check.
            if (source == null)
            {
                throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.NBL.RPTemplate.TSMSSettings'");
            }

            _source = source;          
        }

        #endregion

        #region Events

        // INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        // Virtual function to avoid direct, explicit calls to the event!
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

        #region Methods

        /// <summary>
        /// No rules apply to these fields, so validation always passes.
        /// </summary>
        public bool Validate()
        {
            return true;
        }     

        #endregion

        #region Public Properties

        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get
            {
                return _programSettingsModifiedFlags;
            }

            private set
            {
                // If we have some flags and the new value is 0, we are always allowed to clear the flags 
                if ((_programSettingsModifiedFlags & (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified)) != 0 &&
                    value == SettingsModifiedType.NothingModified)
                {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                }
                else if ((_programSettingsModifiedFlags & value) != value)
                {
                    // Reached only when value contains a bit the field lacks. With
                    // NonDestructiveModified already stored, a second edit computes the same
                    // value, (flags & value) equals value, and so nothing is stored and no event
                    // is raised.
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                }
            }
        }

        public string ServiceCenterAddress
        {
            get
            {
                return _source.ServiceCenterAddress;
            }

            set
            {
                // Assigning the same string returns without touching the source, the event or the
                // flags.
                if (_source.ServiceCenterAddress != value)
                {
                    _source.ServiceCenterAddress = value;
                    OnPropertyChanged("ServiceCenterAddress");
                    // Set after the property event. The |= reads the current flags, so on an
                    // object already marked, the setter finds no new bit and raises no second
                    // flags event.
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        public string EmailGateway
        {
            get
            {
                return _source.EmailGateway;
            }

            set
            {
                if (_source.EmailGateway != value)
                {
                    _source.EmailGateway = value;
                    OnPropertyChanged("EmailGateway");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }	
	
        #endregion
        #region Public Methods

        public void ClearProgramSettingsModifiedFlags()
        {
            // Goes through the setter's clearing branch, so the flags event fires only if a
            // modified bit was set.
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        #endregion
    }
}
