/*
 * Holds one row of two float values for a table belonging to a FlowSettings owner. It raises
 * PropertyChanged and marks a non-destructive modification whenever a column really changes. A
 * change counts only when it differs from the stored value by at least
 * ProgrammingData.FloatModifiedCheck. The flags persist until ClearProgramSettingsModifiedFlags is
 * called, and both Validate overloads always succeed.
 */
using System;
using System.ComponentModel;
using Garlavia.Melmedor.Infrastructure.ValidationRules;

namespace Garlavia.Melmedor.FS950.Programming
{
    public class TableDataRecord : INotifyPropertyChanged, IValidateData, IValidateDataWithErrorMessages
    {
        #region Private Fields

        private readonly FlowSettings _owner;
        private SettingsModifiedType _programSettingsModifiedFlags;
        private float _column1Value;
        private float _column2Value;

        #endregion

        #region Constructor

        /// <summary>
        /// Initial values are stored without raising notifications or setting flags, so a freshly
        /// built record reads as unmodified; the owner is stored as given, including null.
        /// </summary>
        public TableDataRecord(FlowSettings owner, float column1Value, float column2Value)
        {
            _owner = owner;
            _column1Value = column1Value;
            _column2Value = column2Value;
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

            // Replacing with a value that has new bits, or clearing to NothingModified while a
            // modified bit is set, are the only changes made; so once NonDestructiveModified is
            // set, later edits raise no further flags notification.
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
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                }
            }
        }
        
        public float Column1Value
        {
            get
            {
                return _column1Value;
            }

            set
            {
                // Changes smaller than the threshold are dropped rather than stored, so the old
                // value stays, and because any comparison with NaN is false, assigning NaN is
                // always ignored. Example: with 5.0 stored and a threshold below 0.5, setting 5.5
                // is kept, while a difference below the threshold leaves 5.0 in place.
                if (Math.Abs(_column1Value - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _column1Value = value;
                    OnPropertyChanged("Column1Value");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        public float Column2Value
        {
            get
            {
                return _column2Value;
            }

            set
            {
                if (Math.Abs(_column2Value - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _column2Value = value;
                    OnPropertyChanged("Column2Value");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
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
