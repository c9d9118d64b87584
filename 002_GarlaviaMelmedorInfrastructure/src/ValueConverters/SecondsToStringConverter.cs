using System;
using System.Windows.Data;

namespace Garlavia.Melmedor.Infrastructure.ValueConverters
{
    /// <summary>
    /// Shows a count of seconds as localized minutes and seconds, for example 125 gives "2 minutes
    /// 5 seconds".
    /// </summary>
    public class SecondsToStringConverter : IValueConverter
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

            // get the type of the value
            var valueType = value.GetType();

            // switch based on value
            Int32 seconds;
            if (valueType == typeof(int) || valueType == typeof(uint))
            {
                // A uint above int.MaxValue wraps to a negative number because the cast is
                // unchecked.
                seconds = valueType == typeof(uint) ? unchecked((int)(uint)value) : (int)value;
            }
            else
            {
                return "";
            }

            // set minutes and seconds strings
            string minutes = string.Empty;
            string secondsString;
            // Despite the name, minVal holds the remaining seconds. For example, 125 % 60 is 5.
            int minVal = seconds % 60;

            // Below 60 only the seconds part is shown. An exact minute still shows "0 seconds",
            // for example 60 gives "1 minute 0 seconds".
            if (seconds > 59)
            {
                int quotient = (seconds / 60);
                if (quotient == 1)
                {
                    minutes = quotient.ToString("0") + " " + Properties.Resources.Infrastructure_ValueConverters_SecondsToStringConverter_Minute_Label;
                }
                else
                {
                    minutes = quotient.ToString("0") + " " + Properties.Resources.Infrastructure_ValueConverters_SecondsToStringConverter_Minutes_Label;
                }
            }

            // Only exactly 1 takes the singular label; 0 and negative values use the plural.
            if (minVal == 1)
            {
                secondsString = minVal.ToString("0") + " " + Properties.Resources.Infrastructure_ValueConverters_SecondsToStringConverter_Second_Label;
            }
            else
            {
                secondsString = minVal.ToString("0") + " " + Properties.Resources.Infrastructure_ValueConverters_SecondsToStringConverter_Seconds_Label;
            }

            if (minutes != string.Empty)
            {
                // secondsString is always set above, so this test is always true and the else
                // branch never runs.
                if (secondsString != string.Empty)
                {
                    return minutes + " " + secondsString;
                }
                else
                {
                    return minutes;
                }
            }
            else
            {
                return secondsString;
            }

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
