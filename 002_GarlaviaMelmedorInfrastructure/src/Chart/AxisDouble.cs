using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Units;
using System;
using System.ComponentModel;

namespace Garlavia.Melmedor.Infrastructure.Chart
{
    /// <summary>
    /// Numeric axis that adds a position, units with conversion, and validation that the allowable
    /// minimum does not exceed the maximum.
    /// </summary>
    public class AxisDouble : Axis<double>, IDataErrorInfo
    {
        private AxisPosition _axisPosition;
        private MeasurementUnitType _units;

        public AxisPosition AxisPosition
        {
            get { return _axisPosition; }
            set
            {
                _axisPosition = value;
                OnPropertyChanged("AxisPosition");
            }
        }

        public override bool IsMaximized
        {
            get
            {
                // Tolerance of 0.0001 so rounding after unit conversion still counts as maximized;
                // NaN ranges never compare as maximized.
                return Math.Abs(MinimumDisplayValue - MinimumAllowableDisplayValue) < 0.0001 && Math.Abs(MaximumDisplayValue - MaximumAllowableDisplayValue) < 0.0001;
            }
        }

        public MeasurementUnitType Units
        {
            get { return _units; }
            set
            {
                _units = value;
                OnPropertyChanged("Units");
            }
        }

        private AxisPosition SavedAxisPosition { get; set; }

        private MeasurementUnitType SavedUnits { get; set; }

        public override void Clear()
        {
            //  Base class method not called here so that certain values can be
            //  set to NaN, which is not a class in its own right.  Setting a
            //  value to NaN here rather than in a constructor or setter guarantees
            //  that the property-changed events occur, which is what is needed
            //  for bindings to work correctly.  You have to change the value of the
            //  property from what it presently is.

            MinimumAllowableDisplayValue = double.NaN;
            MaximumAllowableDisplayValue = double.NaN;
            MinimumDisplayValue = 0;
            MaximumDisplayValue = 0;
            MinimumAutoScaleDisplayValue = 0;
            MaximumAutoScaleDisplayValue = 0;
        }

        /// <summary>
        /// Convert the minimum and maximum values to a different unit of measurement,
        /// including updating the units setting for this instance.
        /// </summary>
        /// <param name="newUnits">Specifies what units to convert to</param>
        public void Convert(MeasurementUnitType newUnits)
        {
            // Each value is converted from the current Units, so Units must be changed only after
            // all four conversions.
            MinimumAllowableDisplayValue = MeasurementUnitManager.RoundOff(DataConverter.Convert(MinimumAllowableDisplayValue, Units, newUnits), newUnits);
            MaximumAllowableDisplayValue = MeasurementUnitManager.RoundOff(DataConverter.Convert(MaximumAllowableDisplayValue, Units, newUnits), newUnits);
            //  MinimumDisplayValue and MaximumDisplayValue will be updated from the above two setters
            MinimumDisplayValue = MeasurementUnitManager.RoundOff(DataConverter.Convert(MinimumDisplayValue, Units, newUnits), newUnits);
            MaximumDisplayValue = MeasurementUnitManager.RoundOff(DataConverter.Convert(MaximumDisplayValue, Units, newUnits), newUnits);
            Units = newUnits;
        }

        public override void RestoreState()
        {
            // Base restores the ranges; position and units follow, so unit-change handlers see the
            // restored range.
            base.RestoreState();
            this.AxisPosition = SavedAxisPosition;
            this.Units = SavedUnits;
        }

        public override void SaveState()
        {
            base.SaveState();
            SavedAxisPosition = this.AxisPosition;
            SavedUnits = this.Units;
        }

        public virtual void Swap(AxisDouble swap)
        {
            // The base swap exchanges the range state; position and units are exchanged here.
            base.Swap(swap);
            AxisPosition tempAxisPosition = AxisPosition;
            MeasurementUnitType tempUnits = Units;

            this.AxisPosition = swap.AxisPosition;
            this.Units = swap.Units;

            swap.AxisPosition = tempAxisPosition;
            swap.Units = tempUnits;
        }

        #region IDataErrorInfo Members

        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get
            {
                if (columnName == "MinimumAllowableDisplayValue" || columnName == "MaximumAllowableDisplayValue")
                {
                    // Reported for both properties so either field binding shows the error.
                    // Comparisons with NaN are false, so an unset range is never an error.
                    if (MinimumAllowableDisplayValue > MaximumAllowableDisplayValue)
                    {
                        return Resources.Infrastructure_Chart_AxisDouble_Error_MinMax;
                    }
                }
                return null;
            }
        }

        #endregion
    }
}
