/*
 * Holds a float value and its unit as a small bindable pair that is not backed by any template
 * object, tracking edits with the same modified-flag pattern as the settings wrappers. Both
 * setters mark NonDestructiveModified. The values given to the constructor set no flag, and there
 * is no Clear, so only edits made after construction count.
 */
using System;
using System.ComponentModel;
using static Modbus.Garlavia.NBL.TNBLUnits;

namespace Garlavia.Melmedor.FL900.Programming
{
    public class PrimaryDeviceArgument : INotifyPropertyChanged
    {
        private SettingsModifiedType _programSettingsModifiedFlags;
        private float _value;
        private eNBLUnitID _unit;

        public PrimaryDeviceArgument(float value, eNBLUnitID unit)
        {
            _value = value;
            _unit = unit;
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

        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get { return _programSettingsModifiedFlags; }
            private set
            {
                // Raises the event only when a reset clears a set bit or an OR adds a new one.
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

        public float Value
        {
            get { return _value; }

            set
            {
                // Differences smaller than ProgrammingData.FloatModifiedCheck count as no change:
                // with a tolerance t, moving from 1.0 to 1.0 + t/2 neither stores nor notifies. A
                // NaN on either side makes the comparison false, so a NaN is always stored and
                // flagged.
                if (Math.Abs(_value - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                _value = value;
                OnPropertyChanged("Value");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public eNBLUnitID Unit
        {
            get { return _unit; }

            set
            {
                // Changing the unit leaves Value as it is; the number is not converted.
                if (_unit == value)
                {
                    return;
                }

                _unit = value;
                OnPropertyChanged("Unit");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public void ClearProgramSettingsModifiedFlags()
        {
            // Resets through the setter, and the value and unit are kept.
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }
    }
}
