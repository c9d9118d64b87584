using System;
using System.Windows;
using System.Windows.Data;

using Garlavia.Melmedor.DataModel;

namespace Garlavia.Melmedor.Infrastructure.ValueConverters
{
    /// <summary>
    /// Maps a stored numeric unit id to MeasurementUnitType. Null, an unknown type and an undefined
    /// id all give Invalid; none of them throws.
    /// </summary>
    public class MeasurementUnitIdToEnumConverter : IValueConverter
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

            // A target type of object is allowed so the converter also works where the target
            // property is untyped.
            if (targetType != typeof(MeasurementUnitType) && targetType != typeof(object))
            {
                throw new ArgumentException("targetType");
            }

            // check for null!
            if (value == null)
            {
                return MeasurementUnitType.Invalid;
            }

            Type valueType = value.GetType();
            // A boxed short? that has a value boxes as a plain short, so this branch does not
            // catch it; the short branch below does.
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

            return MeasurementUnitType.Invalid;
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

        public static MeasurementUnitType Convert(short? unit)
        {
            if (!unit.HasValue)
            {
                return MeasurementUnitType.Invalid;
            }

            return Convert((int)unit.Value);
        }

        public static MeasurementUnitType Convert(int unit)
        {
            // Enum.IsDefined keeps an id that is not an enum member from being cast into an
            // unnamed MeasurementUnitType value.
            if (Enum.IsDefined(typeof(MeasurementUnitType), unit))
            {
                return (MeasurementUnitType)unit;
            }

            return MeasurementUnitType.Invalid;
        }
    }
}
