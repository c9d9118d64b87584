/*
 * Formats a float or double as text with a fixed number of decimal places for a one-way binding to
 * a string target. The digit count is 2 unless the parameter is a boxed int, and any other value
 * type gives an empty string.
 */
using System;
using System.Windows.Data;
using Garlavia.Melmedor.DataModel;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Garlavia.Melmedor.Infrastructure.ValueConverters
{
    public class FloatToStringConverter : IValueConverter
    {

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType == null)
            {
                throw new ArgumentNullException("targetType");
            }
            if (targetType != typeof(string))
            {
                throw new ArgumentException("targetType");
            }

            Type type = value.GetType();
            Double doubleValue;

            if (type == typeof(float) || type == typeof(double))
            {
                doubleValue = System.Convert.ToDouble(value); 
            }
            else
            {
                return "";  
            }

            int numberDecimalDigits = 2;

            // A ConverterParameter written as a XAML attribute arrives as a string, so only an int
            // supplied from code or a typed resource changes the default. For example, 4 turns
            // 3.14159 into 3.1416.
            if (parameter != null && parameter is int)
            {
                numberDecimalDigits = (int)parameter;
            }

            // The culture's format is cloned so the digit change does not alter the culture's own
            // settings; the F format then takes NumberDecimalDigits as its precision.
            System.Globalization.NumberFormatInfo numberInfo = (System.Globalization.NumberFormatInfo)culture.NumberFormat.Clone();
            numberInfo.NumberDecimalDigits = numberDecimalDigits;
            return doubleValue.ToString("F", numberInfo);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
