using System;
using System.Windows;
using System.Windows.Data;

using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using log4net;
using Garlavia.Melmedor.Infrastructure.Commands;

namespace Garlavia.Melmedor.Infrastructure.ValueConverters
{
    /// <summary>
    /// Turns a sensor type, given as the enum or as a stored short or int id, into its display
    /// name. Unknown or missing values show the name of SensorType.None.
    /// </summary>
    public class SensorTypeToStringConverter : IValueConverter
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

            // check for null
            if (value == null)
            {
                return SensorType.None.GetName();
            }

            Type valueType = value.GetType();
            if (valueType == typeof(SensorType))
            {
                return ((SensorType)value).GetName();
            }

            // A boxed short? that has a value arrives as a plain short, so the short branch below
            // is the one that handles it.
            if (valueType == typeof(short?))
            {
                return Convert((short?)value);
            }

            if (valueType == typeof(short))
            {
                return Convert((int)((short)value));
            }

            if (valueType == typeof(int))
            {
                return Convert((int)value);
            }

            return SensorType.None.GetName();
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

        public static string Convert(short? sensorType)
        {
            if (!sensorType.HasValue)
            {
                return SensorType.None.GetName();
            }

            return Convert((int)sensorType.Value);
        }

        /// <summary>Convert the given int sensor type to the appropriate diagnostic/info string.</summary>
        /// <param name="sensorType">the passed in int value representation of the SensorType enum</param>
        /// <returns>a string or "None" if the input value is invalid.</returns>
        public static string Convert(int sensorType)
        {                
            // Undefined ids map to None so that a stored value with no matching member still has a
            // name to display.
            if (!Enum.IsDefined(typeof(SensorType), sensorType))
            {
                return SensorType.None.GetName();
            }

            return ((SensorType)sensorType).GetName();
        }
    }
}
