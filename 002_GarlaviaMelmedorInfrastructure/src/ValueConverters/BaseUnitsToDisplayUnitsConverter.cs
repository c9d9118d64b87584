/*
 * Converts a measurement between the units it is stored in and the units it is shown in, in both
 * directions of a WPF binding. The two units are dependency properties on a Freezable, so they can
 * be set from markup, resources or bindings. Before a non-null value is converted, both must be
 * set to something other than UnknownUnit. Convert scales from base to display units and rounds to
 * the display unit's decimal digits. ConvertBack takes a number or parses user text and scales it
 * back from display to base units, and the last value it accepted is kept in an instance field for
 * reuse when the text is a single tab.
 */
using System;
using System.Text;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;

namespace Garlavia.Melmedor.Infrastructure.ValueConverters
{
    public class BaseUnitsToDisplayUnitsConverter : Freezable, IValueConverter
    {
        #region Fields

        /// <summary>
        /// Holds the last display-unit value accepted by ConvertBack, which a tab string replays.
        /// It is an instance field, so it is shared by every binding that uses the same converter
        /// instance.
        /// </summary>
        private double previousValue;

        #endregion

        #region Properties

        #region BaseUnits

        public MeasurementUnitType BaseUnits
        {
            get { return (MeasurementUnitType)GetValue(BaseUnitsProperty); }
            set { SetValue(BaseUnitsProperty, value); }
        }

        /// <summary>
        /// Defaults to UnknownUnit, which Convert and ConvertBack reject, so the property has to be
        /// assigned before a value is converted.
        /// </summary>
        public static readonly DependencyProperty BaseUnitsProperty =
            DependencyProperty.Register("BaseUnits", typeof(MeasurementUnitType), typeof(BaseUnitsToDisplayUnitsConverter),
            new PropertyMetadata(MeasurementUnitType.UnknownUnit));

        #endregion

        #region DisplayUnits

        public MeasurementUnitType DisplayUnits
        {
            get { return (MeasurementUnitType)GetValue(DisplayUnitsProperty); }
            set { SetValue(DisplayUnitsProperty, value); }
        }

        public static readonly DependencyProperty DisplayUnitsProperty =
            DependencyProperty.Register("DisplayUnits", typeof(MeasurementUnitType), typeof(BaseUnitsToDisplayUnitsConverter),
            new PropertyMetadata(MeasurementUnitType.UnknownUnit));

        #endregion

        #endregion

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null source produces an empty value of the requested kind: NaN for double and
            // float targets, an empty string for text and null for an object target.
            if (value == null)
            {
                if (targetType == typeof(double))
                {
                    return double.NaN;
                }
                else if (targetType == typeof(float))
                {
                    return float.NaN;
                }
                else if (targetType == typeof(string))
                {
                    return string.Empty;
                }
                else if (targetType.Name == "Object")
                {
                    return null;
                }
            }

            // The current thread's UI culture is used when the binding passes none, since a
            // culture is needed both to format the rounded value and to parse it again.
            if (culture == null)
            {
                culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            }

            if (targetType == null)
            {
                throw new ArgumentNullException("targetType");
            }

            if (BaseUnits == MeasurementUnitType.UnknownUnit)
            {
                throw new InvalidOperationException("BaseUnits");
            }

            if (DisplayUnits == MeasurementUnitType.UnknownUnit)
            {
                throw new InvalidOperationException("DisplayUnits");
            }

            Type type = value.GetType();

            double internalValue;

            // Only double and float sources are accepted; an int or decimal source throws
            // ArgumentException.
            if (type == typeof(double))
            {
                internalValue = (double)value;
            }
            else
            if (type == typeof(float))
            {
                internalValue = (float)value;
            }
            else
            {
                throw new ArgumentException("value");
            }

            double result = DataConverter.Convert(internalValue, BaseUnits, DisplayUnits);

            // The culture's NumberFormatInfo is cloned because a culture's format can be read-only
            // and is shared. The digit count is set per display unit so that the F format rounds
            // to it.
            System.Globalization.NumberFormatInfo numberInfo = (System.Globalization.NumberFormatInfo)culture.NumberFormat.Clone();
            numberInfo.NumberDecimalDigits = Units.MeasurementUnitManager.GetNumberDecimalDigits(DisplayUnits);

            // Example: if the display unit allows 2 digits and the converted value is 3.14159, the
            // string is 3.14, written with the culture's decimal separator. A double or float
            // target then gets 3.14 parsed back from that string, so numeric targets also receive
            // the rounded value.
            String resultString = result.ToString("F", numberInfo);

            if (targetType == typeof(double))
            {
                return Double.Parse(resultString, culture);
            }

            if (targetType == typeof(float))
            {
                return Single.Parse(resultString, culture);
            }

            // An object target receives the formatted string, not a number.
            if ((targetType == typeof(string)) || (targetType.Name == "Object"))
            {
                return resultString;
            }

            throw new ArgumentException("targetType");
        }

        public object ConvertBack(object value,
                                  Type targetType,
                                  object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            if (targetType == null)
            {
                throw new ArgumentNullException("targetType");
            }

            if (BaseUnits == MeasurementUnitType.UnknownUnit)
            {
                throw new InvalidOperationException("BaseUnits");
            }

            if (DisplayUnits == MeasurementUnitType.UnknownUnit)
            {
                throw new InvalidOperationException("DisplayUnits");
            }

            Type type = value.GetType();

            double internalValue;

            if (type == typeof(double))
            {
                internalValue = (double)value;
            }
            else
            if (type == typeof(float))
            {
                internalValue = (float)value;
            }
            else
            {
                // Text is handled by target type. An empty string returns null, and a float target
                // parses the text directly. Only for other targets is a single tab taken as a
                // request to reuse previousValue. Any other text for a non-double target throws.
                if (type == typeof(string))
                {
                    if ((string)value == string.Empty)
                    {
                        return null;
                    }
                    else if (targetType == typeof(float))
                    {
                        internalValue = Single.Parse((string)value, culture);
                    }
                    else
                    {
                        // Example: after 12.5 has been committed to a double target, a later tab
                        // string converts 12.5 again instead of failing to parse.
                        if ((string)value == "\t")
                        {
                            internalValue = previousValue;
                        }
                        else if (targetType == typeof(double))
                        {
                            internalValue = Double.Parse((string)value, culture);
                        }
                        else
                        {
                            throw new ArgumentException("value");
                        }                        
                    }
                }
                else
                {
                    throw new ArgumentException("value");
                }
            }

            // Stored before the unit conversion, so previousValue holds the display-unit number
            // that a later tab replay feeds into the same conversion.
            previousValue = internalValue;

            // The units are swapped relative to Convert, with display units in and base units out.
            // No rounding is applied in this direction.
            double result = DataConverter.Convert(internalValue, DisplayUnits, BaseUnits);

            if (targetType == typeof(double))
            {
                return result;
            }

            if (targetType == typeof(float))
            {
                return (float)result;
            }

            throw new ArgumentException("targetType");
        }
        #endregion
               
        /// <summary>
        /// Freezable requires this factory so that WPF can create a new instance of this converter
        /// when it clones it.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BaseUnitsToDisplayUnitsConverter();
        }
    }
}
