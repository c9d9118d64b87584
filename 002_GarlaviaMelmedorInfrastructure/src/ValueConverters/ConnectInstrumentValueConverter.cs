/*
 * Reports whether two bound values are the same instrument name, for a multi-binding whose target
 * is a nullable bool. Each value is read with as String, so any non-string value counts as null.
 * Two non-strings therefore compare equal and give true, while a string beside a non-string gives
 * false. String == compares ordinally and is case-sensitive.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Garlavia.Melmedor.DataModel;

namespace Garlavia.Melmedor.Infrastructure.ValueConverters
{
    public class ConnectInstrumentValueConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values.Length != 2)
            {
                throw new ArgumentException("values");
            }

            if (targetType != typeof(Nullable<bool>))
            {
                throw new ArgumentException("targetType");
            }

            String instrumentName1 = values[0] as String;
            String instrumentName2 = values[1] as String;

            return (instrumentName1 == instrumentName2);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
