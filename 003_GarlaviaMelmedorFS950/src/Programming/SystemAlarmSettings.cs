/*
 * Presents the system alarms of a Modbus-layer program settings object to the UI and tracks
 * whether they were modified. Alarm edits are not made through this class. Instead it subscribes
 * to the source's OnDataChanged event and marks a non-destructive modification whenever the sender
 * is an alarm or a SystemAlarmSettings instance. SystemAlarms passes on the source's alarm array,
 * while SystemAlarmsInfo holds a separate array of view-model entries that callers replace as a
 * whole. Both Validate overloads always succeed.
 */
using System;
using System.ComponentModel;
using Modbus.Garlavia.FS950.ProgramSettings;
using Modbus.Garlavia.FS950.Enumerations;
using MSettings = Modbus.Garlavia.FS950.ProgramSettings;
using Garlavia.Melmedor.Infrastructure.ValidationRules;
using ETFlags = Modbus.Garlavia.FS950.ProgramSettings.ErrorTriggerFlags;
using WModels = Garlavia.Melmedor.FS950.ViewModels;
using Garlavia.Melmedor.FS950.ViewModels;
using SystemAlarm = Garlavia.Melmedor.FS950.ViewModels.SystemAlarm;

namespace Garlavia.Melmedor.FS950.Programming
{
    public class SystemAlarmSettings : INotifyPropertyChanged, IValidateData, IValidateDataWithErrorMessages
    {
        #region Private Fields

        private readonly MSettings.ProgramSettings _source;
        private SettingsModifiedType _programSettingsModifiedFlags;
        private SystemAlarm[] _systemAlarms;
        
        #endregion

        #region Constructor

        public SystemAlarmSettings(MSettings.ProgramSettings source)
        {
            if (source == null)
            {
                throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.FS950.ProgramSettings.SystemAlarmSettings'");
            }

            _source = source;
            // One slot per name in SystemAlarmSourceType; the slots start as null and change only
            // when a caller assigns a new array through SystemAlarmsInfo.
            _systemAlarms = new SystemAlarm[Enum.GetNames(typeof(SystemAlarmSourceType)).Length];
            // Subscribing here ties the modified flags to changes raised by the source for as long
            // as the source keeps this handler.
            _source.OnDataChanged += SourceDataChangedHandler;

        }

        #endregion

        #region Methods

        private void SourceDataChangedHandler(object sender, Modbus.Garlavia.FS950.DataChangedEventArgs dataChangedEventArgs)
        {
            // Events from any other sender leave the flags alone.
            if (sender is MSettings.SystemAlarm || sender is SystemAlarmSettings)
            {
                // This is a plain assignment, not an OR: if the NonDestructiveModified bit is
                // missing the flags become exactly that value, and if it is already present the
                // setter ignores the call and raises nothing.
                ProgramSettingsModifiedFlags = SettingsModifiedType.NonDestructiveModified;
            }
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
                    (value == SettingsModifiedType.NothingModified))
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

        public ISystemAlarm[] SystemAlarms
        {
            get
            {
                return _source.SystemAlarms;
            }
        }

        public WModels.SystemAlarm [] SystemAlarmsInfo
        {
            get
            {
                return _systemAlarms;
            }

            // No equality check and no flag update: each assignment raises SystemAlarmsInfo even
            // for the same array, and replacing it does not count as a modification.
            set
            {
                _systemAlarms = value;
                OnPropertyChanged("SystemAlarmsInfo");
            }
        }
        
        #endregion

        #region Public Methods

        public void ClearProgramSettingsModifiedFlags()
        {
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        #endregion  
    }
}
