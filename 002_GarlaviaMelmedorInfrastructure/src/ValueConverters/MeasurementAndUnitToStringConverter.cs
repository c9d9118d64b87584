/*
 * Builds a measurement string with its unit abbreviation from a three-value multi-binding: a float
 * measurement, then its base units, then its display units. Each unit can arrive as the
 * MeasurementUnitType enum or as a short id, which MeasurementUnitIdToEnumConverter turns into the
 * enum. The value is scaled from base to display units and rounded to the display unit's decimal
 * digits. It is then followed by a space and the display unit's short name.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Data;
using Garlavia.Melmedor.Infrastructure.Units;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.DataModel.Converters;
using Garlavia.Melmedor.DataModel;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Garlavia.Melmedor.Infrastructure.ValueConverters
{
    public class MeasurementAndUnitToStringConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }

            if (values.Length != 3)
            {
                throw new ArgumentException("values");
            }

            if (targetType == null)
            {
                throw new ArgumentNullException("targetType");
            }

            if (targetType != typeof(string))
            {
                throw new ArgumentException("targetType");
            }

            // A null or non-float measurement, including a double, yields an empty string rather
            // than an error.
            if (values[0] == null)
            {
                return string.Empty;
            }

            float floatMeasurementValue;

            if (values[0].GetType() == typeof(float))
            {
                floatMeasurementValue = (float)values[0];
            }
            else
            {
                return string.Empty;
            }

            // Both units start as UnassignedUnit and are replaced only when both unit values are
            // non-null. A single missing unit leaves both unassigned, so the conversion and the
            // suffix use UnassignedUnit.
            MeasurementUnitType baseUnits = MeasurementUnitType.UnassignedUnit;
            MeasurementUnitType displayUnits = MeasurementUnitType.UnassignedUnit;

            if (values[1] != null && values[2] != null)
            {
                Type type = values[1].GetType();

                if (type == typeof(MeasurementUnitType))
                {
                    baseUnits = (MeasurementUnitType)values[1];
                }
                else if (type == typeof(short))
                {
                    baseUnits = MeasurementUnitIdToEnumConverter.Convert((int)(short)values[1]);
                }
                else
                {
                    // A unit id of any other type, such as an int, throws rather than being
                    // ignored.
                    throw new ArgumentException("values[1]");
                }

                type = values[2].GetType();

                if (type == typeof(MeasurementUnitType))
                {
                    displayUnits = (MeasurementUnitType)values[2];
                }
                else if (type == typeof(short))
                {
                    displayUnits = MeasurementUnitIdToEnumConverter.Convert((int)(short)values[2]);
                }
                else
                {
                    throw new ArgumentException("values[2]");
                }
            }

            if (culture == null)
            {
                throw new ArgumentNullException("culture");
            }

            double measurementValueInDisplayUnits = DataConverter.Convert(floatMeasurementValue, baseUnits, displayUnits);

            System.Globalization.NumberFormatInfo numberInfo = (System.Globalization.NumberFormatInfo)culture.NumberFormat.Clone();
            numberInfo.NumberDecimalDigits = MeasurementUnitManager.GetNumberDecimalDigits(displayUnits);

            // Example: a display-unit value of 12.345 with a unit allowing 1 digit gives 12.3,
            // then a space, then the unit's short name.
            return String.Concat(measurementValueInDisplayUnits.ToString("F", numberInfo) + " ",
                                 displayUnits.GetShortName());
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
