using System;
using System.Windows.Data;

namespace Garlavia.Melmedor.Infrastructure.ValueConverters
{
    /// <summary>MultiplierFieldToStringConverter class.</summary>
    public class MultiplierFieldToStringConverter : IValueConverter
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
            if (targetType == null)
            {
                throw new ArgumentNullException("targetType");
            }

            if (targetType != typeof(String))
            {
                throw new ArgumentException("targetType");
            }

            if (value == null)
            {
                return "";
            }

            Type valueType = value.GetType();

            double dValue;
            if (valueType == typeof(float) ||
                valueType == typeof(double))
            {
                // The float and double cases share one path. A float is widened, so the
                // two-decimal rounding is applied to the widened value.
                dValue = System.Convert.ToDouble(value);
            }
            else
            {
                return "";
            }

            System.Globalization.NumberFormatInfo nfi = (System.Globalization.NumberFormatInfo)culture.NumberFormat.Clone();
            // Cloning first keeps the change to NumberDecimalDigits off the culture's shared
            // format. For example, 1.005f may show as "1.00" or "1.01" depending on its binary
            // value.
            nfi.NumberDecimalDigits = 2;
            return dValue.ToString("F", nfi);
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
            throw new NotImplementedException();
        }
    }
}
