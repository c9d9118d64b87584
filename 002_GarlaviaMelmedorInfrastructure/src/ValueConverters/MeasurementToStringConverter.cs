using System;
using System.Windows;
using System.Windows.Data;
using System.ComponentModel;
using System.Globalization;

using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using log4net;
using Garlavia.Melmedor.Infrastructure.Data;
using Garlavia.Melmedor.Infrastructure.Units;
using Garlavia.Melmedor.Infrastructure.Commands;

namespace Garlavia.Melmedor.Infrastructure.ValueConverters
{
    /// <summary>
    /// Formats a stored measurement as display text and parses typed text back to stored units. It
    /// derives from Freezable so that the BaseUnits and DisplayUnits dependency properties can be
    /// set by binding when the converter is declared as a resource.
    /// </summary>
    public class MeasurementToStringConverter : Freezable, IValueConverter
    {
        /// <summary>
        /// Both units default to Invalid, so an instance whose units were never set throws on its
        /// first conversion rather than showing a number in the wrong units.
        /// </summary>
        public static readonly DependencyProperty BaseUnitsProperty = DependencyProperty.Register("BaseUnits", typeof(MeasurementUnitType), typeof(MeasurementToStringConverter), new PropertyMetadata(MeasurementUnitType.Invalid));
        public static readonly DependencyProperty DisplayUnitsProperty = DependencyProperty.Register("DisplayUnits", typeof(MeasurementUnitType), typeof(MeasurementToStringConverter), new PropertyMetadata(MeasurementUnitType.Invalid));

        /// <summary>
        /// Gets or Sets the BaseUnits property. This dependency property indicates base units for the conversion.
        /// </summary>
        public MeasurementUnitType BaseUnits
        {
            get { return (MeasurementUnitType)GetValue(BaseUnitsProperty); }
            set { SetValue(BaseUnitsProperty, value); }
        }

        /// <summary>
        /// Gets or Sets the DisplayUnits property. This dependency property indicates display units to return for the conversion.
        /// </summary>
        public MeasurementUnitType DisplayUnits
        {
            get { return (MeasurementUnitType)GetValue(DisplayUnitsProperty); }
            set { SetValue(DisplayUnitsProperty, value); }
        }

        /// <summary>
        /// Converts a value from base units to display units. 
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            if (targetType == null)
            {
                throw new ArgumentNullException("targetType");
            }

            // figure out the type we got
            Type valueType = value.GetType();
            // Only double, Single and uint values are read. Any other type leaves dValue at 0, so
            // the result is 0 formatted in the display units rather than an error.
            Single sValue;
            uint uValue;
            double dValue = 0;
            if (valueType == typeof(double))
            {
                dValue = (double)value;
            }
            else if (valueType == typeof(Single))
            {
                sValue = (Single)value;
                dValue = sValue;
            }
            else if (valueType == typeof(uint))
            {
                uValue = (uint)value;
                dValue = uValue;
            }

            // if we don't have valid units, let someone know so that they can fix it!
            if(BaseUnits == MeasurementUnitType.Invalid)
            {
                // This check runs after the value has been read, so a null value or target type is
                // reported before a missing unit is.
                throw new System.InvalidOperationException("BaseUnits");
            }
            if(DisplayUnits == MeasurementUnitType.Invalid)
            {
                throw new InvalidOperationException("DisplayUnits");
            }

            // now convert the thing
            double conversion = DataConverter.Convert(dValue, BaseUnits, DisplayUnits);

            // The number of decimals comes from the display unit, not the base unit. For example,
            // Celsius shows as "21.5" with one decimal and AmountDevice shows with none.
            var numberDecimalDigits = MeasurementUnitManager.GetNumberDecimalDigits(DisplayUnits);

            // The culture's NumberFormatInfo is cloned before NumberDecimalDigits is changed,
            // because the culture's own instance may be read-only or shared. The "F" format then
            // takes its decimal count from this clone.
            NumberFormatInfo nfi = (NumberFormatInfo)culture.NumberFormat.Clone();
            nfi.NumberDecimalDigits = numberDecimalDigits;

            return conversion.ToString("F", nfi);
        }

        /// <summary>
        /// Convert a value from display units to base units. 
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // even if this is in the designer, we still need it to have valid data
            // or else this is going to dump us into the magic crash
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
            {
                // In design mode nothing is pushed back to the source, so the designer never
                // reaches the unit checks below.
                return null;
            }

            // check for null value
            if (value==null)
            {
                throw new ArgumentNullException("value");
            }

            // check for target type nulll
            if (targetType == null)
            {
                throw new ArgumentNullException("targetType");
            }

            // check for target type
            if (targetType != typeof(double) && targetType != typeof(float))
            {
                // Only double and float sources are supported, and the return value is boxed as
                // one of those two types.
                throw new ArgumentException("targetType");
            }

            // figure out the type we got
            Type valueType = value.GetType();

            // if we don't have valid units, let someone know so that they can fix it!
            if (BaseUnits == MeasurementUnitType.Invalid)
            {
                throw new System.InvalidOperationException("BaseUnits");
            }
            if (DisplayUnits == MeasurementUnitType.Invalid)
            {
                throw new InvalidOperationException("DisplayUnits");
            }

            // Value types other than double, Single and string leave this at 0, so 0 converted to
            // base units is written back.
            double dValue = 0;

            if (valueType == typeof(double))
            {
                dValue = (double)value;
            }
            else if (valueType == typeof(Single))
            {
                Single sValue = (Single)value;
                dValue = sValue;
            }
            else if (valueType == typeof(string))
            {
                double number;
                // Text is parsed with NumberStyles.Number in the binding culture, so group
                // separators such as "1,234.5" are accepted in en-US. Text that cannot be parsed
                // writes nothing back, so the stored measurement is kept.
                if (!double.TryParse( (string)value, System.Globalization.NumberStyles.Number, culture, out number) )
                {
                    return Binding.DoNothing;
                }

                dValue = number;
            }

            if (targetType == typeof(double))
            {
                // The direction is reversed from Convert: the value goes from display units to
                // base units.
                return DataConverter.Convert(dValue, DisplayUnits, BaseUnits);
            }

            // The narrowing to Single happens after the conversion, so the conversion itself runs
            // at double precision.
            return (Single)DataConverter.Convert(dValue, DisplayUnits, BaseUnits);
        }


        /// <summary>
        /// When implemented in a derived class, creates a new instance of the <see cref="T:System.Windows.Freezable"/> derived class. 
        /// </summary>
        /// <returns>
        /// The new instance.
        /// </returns>
        protected override Freezable CreateInstanceCore()
        {
            return new MeasurementToStringConverter();
        }
    }
}
