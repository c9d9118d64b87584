using System;
using System.ComponentModel;
using Garlavia.Melmedor.Infrastructure.ValidationRules;
using Modbus.Garlavia.NBL.RPTemplate;

namespace Garlavia.Melmedor.FL900.Programming
{
    /// <summary>
    /// Wrapper over the alarm recipients of the program template, carrying the modified flags the
    /// programming data collects from each of its parts.
    /// </summary>
    public class AlarmRecipients : INotifyPropertyChanged, IValidateData
    {
        private readonly TAlarmRecipients _source;
        private SettingsModifiedType _programSettingsModifiedFlags;

        public AlarmRecipients(TAlarmRecipients source)
        {
            if (source == null)
            {
                throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.NBL.RPTemplate.TAlarmRecipients'");
            }

            _source = source;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// No rules apply to the recipients, so validation always passes.
        /// </summary>
        public bool Validate()
        {
            return true;
        }

        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get { return _programSettingsModifiedFlags; }

            private set
            {
                if (_programSettingsModifiedFlags == value) return;
                _programSettingsModifiedFlags = value;
                OnPropertyChanged("ProgramSettingsModifiedFlags");
            }
        }

        public void ClearProgramSettingsModifiedFlags()
        {
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }
    }
}
