namespace Garlavia.Melmedor.FS950.Converters
{
    #region Namespace Directives

    using System;
    using System.Globalization;
    using System.Windows.Data;

    using Modbus.Garlavia.FS950.Enumerations;

    #endregion

    /// <summary>
    /// The totalizer scaling factor type converter.
    /// </summary>
    public class TotalizerScalingFactorTypeUnitConverter : IValueConverter
    {
        #region Methods

        /// <summary>
        /// Convert Unit Type.
        /// </summary>
        /// <param name="value">The Unit Type being converted.</param>
        /// <returns>The new Unit Type.</returns>
        public static TotalizerScalingFactorType GetUnitType(TotalizerScalingFactorType value)
        {
           return  TotalizerScalingFactorType.OneHundredGallons;
        }

        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="targetType">
        /// The target type.
        /// </param>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        /// <param name="culture">
        /// The culture.
        /// </param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // These are the same guards as the other converters. A null value, a target other than
            // TotalizerScalingFactorType, or a boxed value of another type all throw.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            if (targetType != typeof(TotalizerScalingFactorType))
            {
                throw new ArgumentException("targetType");
            }

            if (value.GetType() != typeof(TotalizerScalingFactorType))
            {
                throw new ArgumentException("value");
            }

            return GetUnitType((TotalizerScalingFactorType)value);
        }

        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="targetType">
        /// The target type.
        /// </param>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        /// <param name="culture">
        /// The culture.
        /// </param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported; writing back through this converter throws.
            throw new NotImplementedException();
        }

        #endregion
    }
}
