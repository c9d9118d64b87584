/*
 * Shows a float property of a bound object as text in display units and writes edited text back
 * into that same object in base units. Three property names set on the converter are resolved by
 * reflection against the bound object's runtime type each time Convert runs. The resolved
 * properties, the unit values and the object itself are then cached in the converter instance.
 * ConvertBack relies on that cache and needs a prior Convert with a non-null value. It converts
 * the parsed text from the cached display units to base units, sets the measurement property on
 * the cached object and returns that object.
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
    public class MeasurementToString2WayConverter : IValueConverter
    {
        #region Properties

        /// <summary>
        /// Names a public float property of the bound object whose value is converted from base
        /// units. All three names have to be set before the first Convert.
        /// </summary>
        public string MeasurementPropertyName
        {
            get;
            set;
        }

        public string BaseUnitsPropertyName
        {
            get;
            set;
        }


        public string DisplayUnitsPropertyName
        {
            get;
            set;
        }


        /// <summary>
        /// Cached by GetMeasurementInformation and reused by ConvertBack to write the new value.
        /// </summary>
        private System.Reflection.PropertyInfo MeasurementPropertyInfo
        {
            get;
            set;
        }

        private System.Reflection.PropertyInfo BaseUnitsPropertyInfo
        {
            get;
            set;
        }

        private System.Reflection.PropertyInfo DisplayUnitsPropertyInfo
        {
            get;
            set;
        }


        private float MeasurementValue
        {
            get;
            set;
        }

        /// <summary>
        /// Public, but each Convert overwrites it from the bound object, so a value set from
        /// outside only lasts until the next Convert.
        /// </summary>
        public MeasurementUnitType BaseUnitsValue
        {
            get;
            set;
        }

        public MeasurementUnitType DisplayUnitsValue
        {
            get;
            set;
        }


        /// <summary>
        /// The object last passed to Convert; ConvertBack writes into it and returns it.
        /// </summary>
        private object Source
        {
            get;
            set;
        }


        //Used as a way to convert an object used in the binding statement to a MeasurementUnitType.
        public IValueConverter UnitConverter
        {
            get;
            set;
        }

        #endregion

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Source is assigned before the null check, so a null value also clears it, and a
            // following ConvertBack throws InvalidOperationException.
            Source = value;

            if (value == null)
            {
                return null;
            }
            if (targetType == null)
            {
                throw new ArgumentNullException("targetType");
            }
            if (targetType != typeof(string))
            {
                throw new ArgumentException("targetType");
            }
            if (culture == null)
            {
                throw new ArgumentNullException("culture");
            }

            // Fills MeasurementValue and both unit values from the bound object. It throws
            // InvalidOperationException if a named property is absent, if the measurement is not a
            // float or if a unit does not resolve to MeasurementUnitType.
            GetMeasurementInformation(value);

            double measurementValueInDisplayUnits = DataConverter.Convert(MeasurementValue, BaseUnitsValue, DisplayUnitsValue);

            System.Globalization.NumberFormatInfo numberInfo = (System.Globalization.NumberFormatInfo)culture.NumberFormat.Clone();
            numberInfo.NumberDecimalDigits = Units.MeasurementUnitManager.GetNumberDecimalDigits(DisplayUnitsValue);

            // The F format rounds to the display unit's decimal digits; for example, 2 digits turn
            // 7.456 into 7.46.
            return measurementValueInDisplayUnits.ToString("F", numberInfo);
        }


        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            if (value.GetType() != typeof(string))
            {
                throw new ArgumentException("value");
            }
            if (targetType == null)
            {
                throw new ArgumentNullException("targetType");
            }
            if (Source == null)
            {
                throw new InvalidOperationException("Source");
            }
            // The binding has to target the same type as the object cached by Convert, since the
            // value returned is that object itself.
            if (targetType != Source.GetType())
            {
                throw new ArgumentException("targetType");
            }
            if (culture == null)
            {
                throw new ArgumentNullException("culture");
            }

            float floatValue;

            // Parses with the culture argument, the same culture Convert formats with.
            if (float.TryParse((string)value, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, culture, out floatValue) == false)
            {
                // Text that does not parse, such as an empty string or letters, throws a plain
                // Exception before anything is written, so the bound object keeps its value.
                throw new Exception();
            }

            // The cached unit pair converts the number from display back to base units, and the
            // double result is narrowed to float to fit the measurement property.
            float float2MeasurementValue = (float) DataConverter.Convert(floatValue, DisplayUnitsValue, BaseUnitsValue);

            // The new value is written straight into the cached object, and that same instance is
            // returned, so the binding receives the object it already holds.
            MeasurementPropertyInfo.SetValue(Source, float2MeasurementValue, null);

            return Source;
        }
        #endregion

        #region Support methods

        /// <summary>
        /// Resolves the three properties on the value's runtime type and reads them. Each unit
        /// value can be passed through UnitConverter, which is called with MeasurementUnitType as
        /// target and with a null parameter and culture, and its result has to be a
        /// MeasurementUnitType.
        /// </summary>
        private void GetMeasurementInformation(object value)
        {
            Type type = value.GetType();

            MeasurementPropertyInfo = type.GetProperty(MeasurementPropertyName);
            BaseUnitsPropertyInfo = type.GetProperty(BaseUnitsPropertyName);
            DisplayUnitsPropertyInfo = type.GetProperty(DisplayUnitsPropertyName);

            if (MeasurementPropertyInfo == null)
            {
                throw new InvalidOperationException("MeasurementPropertyInfo");
            }

            if (BaseUnitsPropertyInfo == null)
            {
                throw new InvalidOperationException("BaseUnitsPropertyInfo");
            }

            if (DisplayUnitsPropertyInfo == null)
            {
                throw new InvalidOperationException("DisplayUnitsPropertyInfo");
            }

            if (MeasurementPropertyInfo.PropertyType != typeof(float))
            {
                throw new InvalidOperationException("MeasurementValue");
            }

            MeasurementValue = (float)MeasurementPropertyInfo.GetValue(value, null);

            //Allow for the direct use of a short type or a conversion routine to get to that type.
            object baseUnitsValue = BaseUnitsPropertyInfo.GetValue(value, null);

            if (UnitConverter != null)
            {
                baseUnitsValue = UnitConverter.Convert(baseUnitsValue, typeof(MeasurementUnitType), null, null);
            }
             
            // Without a UnitConverter the property itself has to be of type MeasurementUnitType,
            // so a short unit id throws here.
            if (baseUnitsValue.GetType() != typeof(MeasurementUnitType))
            {
                throw new InvalidOperationException("BaseUnitsValue");
            }

            BaseUnitsValue = (MeasurementUnitType)baseUnitsValue;

            object displayUnitsValue = DisplayUnitsPropertyInfo.GetValue(value, null);

            //Allow for the direct use of a short type or a conversion routine to get to that type.
            if (UnitConverter != null)
            {
                displayUnitsValue = UnitConverter.Convert(displayUnitsValue, typeof(MeasurementUnitType), null, null);
            }

            if (displayUnitsValue.GetType() != typeof(MeasurementUnitType))
            {
                throw new InvalidOperationException("DisplayUnitsValue");
            }

            DisplayUnitsValue = (MeasurementUnitType)displayUnitsValue;
        }
        #endregion
    }
}
