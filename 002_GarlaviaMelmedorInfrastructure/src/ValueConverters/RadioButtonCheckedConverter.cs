using System;
using System.Windows.Data;

namespace Garlavia.Melmedor.Infrastructure.ValueConverters
{
    /// <summary>
    /// Binds a group of radio buttons to one value. Each button passes its own value as the
    /// ConverterParameter.
    /// </summary>
    public class RadioButtonCheckedConverter : IValueConverter
    {
        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value throws NullReferenceException here. Equals compares by type as well as
            // value, so a string parameter never matches an enum or int value.
            return value.Equals(parameter);
        }

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unchecking a button must not overwrite the source; only the button being checked
            // writes its parameter back.
            if (!value.Equals(true))
                return Binding.DoNothing;

            return parameter;
        }
    }
}
