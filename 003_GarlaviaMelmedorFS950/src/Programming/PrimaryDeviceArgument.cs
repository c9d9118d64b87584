/*
 * Holds one value and its unit as a standalone bindable pair with no underlying settings object.
 * Changing either one raises PropertyChanged and sets the non-destructive modified flag. That flag
 * stays set until ClearProgramSettingsModifiedFlags is called.
 */
using Garlavia.Melmedor.Infrastructure.ViewModel;
using Modbus.Garlavia.FS950.Enumerations;
using System;
using System.ComponentModel;

namespace Garlavia.Melmedor.FS950.Programming
{
    public class PrimaryDeviceArgument : INotifyPropertyChanged
    {
        #region Fields

        private SettingsModifiedType _programSettingsModifiedFlags;

        private float _value;

        private UnitType _unit;

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the starting pair without notifying and without marking the argument modified.
        /// </summary>
        public PrimaryDeviceArgument(float value, UnitType unit)
        {
            _value = value;
            _unit = unit;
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
        #region Public Properties

        [IgnoreDirty]
        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get { return _programSettingsModifiedFlags; }
            // NothingModified clears any modified bit. A value whose bits are already set is
            // ignored, so repeated edits notify only once.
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

        public float Value
        {
            get { return _value; }
            set
            {
                // Differences smaller than ProgrammingData.FloatModifiedCheck count as no change,
                // so nearly equal floats neither notify nor set the flag. A difference at or above
                // that threshold is stored.
                if (Math.Abs(_value - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                _value = value;
                OnPropertyChanged("Value");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public UnitType Unit
        {
            get { return _unit; }
            set
            {
                if (_unit == value)
                {
                    return;
                }

                _unit = value;
                OnPropertyChanged("Unit");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        #endregion Public Properties

        #region Implementation of IDataModelAccessors

        public void ClearProgramSettingsModifiedFlags()
        {
            // This is the only reset; there is no Clear, so the value and unit keep their current
            // contents.
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        #endregion
    }
}
