using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Garlavia.Melmedor.Infrastructure.ValueConverters
{
    /// <summary>
    /// Binds a group of radio buttons to one int. Each button's parameter holds the value it stands
    /// for.
    /// </summary>
    public class IntToBoolConverter : IValueConverter
    {
        #region Functions

        /// <summary>
        /// Converts int to bool using the radio button parameter to determine the true/false value 
        /// </summary>
        /// <param name="value">The bound value</param>
        /// <param name="targetType">Not Used</param>
        /// <param name="parameter">The parameter entered in the XAML to assist with the "converting" value</param>
        /// <param name="culture">Not Used</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both value and parameter go through System.Convert.ToInt32, so numeric text in XAML
            // works. Non-numeric text throws.
            return (System.Convert.ToInt32(value) == System.Convert.ToInt32(parameter));
        }

        /// <summary>
        /// Converts back using the radio button parameter to determine the int of the radiobutton
        /// </summary>
        /// <param name="targetType">Not Used</param>
        /// <param name="culture">Not Used</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the button being checked writes its value back; unchecking returns DoNothing so
            // the source keeps the other button's value.
            return (value.Equals(true)) ? parameter : Binding.DoNothing;
        }

        #endregion
    }
}
