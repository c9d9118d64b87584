/*
 * Maps a bool to Visible or Collapsed for one-way binding, and the converter parameter chooses
 * between the normal and the inverted mapping.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Garlavia.Melmedor.Infrastructure.ValueConverters
{
    [ValueConversion(typeof(bool), typeof(Visibility))]
    public class InvertableBooleanToVisibilityConverter : IValueConverter
    {
        #region Types

        private enum Parameters
        {
            Normal,
            Inverted
        }

        #endregion

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool booleanValue = (bool)value;

            // The parameter has to be the string Normal or Inverted. Enum.Parse is case-sensitive
            // here, so any other text, or a missing parameter, throws. With Inverted, true gives
            // Collapsed and false gives Visible.
            if ((Parameters)Enum.Parse(typeof(Parameters), (string)parameter) == Parameters.Inverted)
                return !booleanValue ? Visibility.Visible : Visibility.Collapsed;
            else
                return booleanValue ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            //Never back convert

            return null;
        }
    }
}
