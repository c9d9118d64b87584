using System;
using System.Windows.Data;
using Garlavia.Melmedor.DataModel;

namespace Garlavia.Melmedor.Infrastructure.ValueConverters
{
    /// <summary>
    /// Names what an alarm is about from its AlarmAssociation and AlarmSource: for a system alarm
    /// the association is a system alarm type, for a channel alarm a channel type.
    /// </summary>
    public class AlarmAssociationToStringConverter : IMultiValueConverter, IValueConverter
    {
        /// <summary>
        /// Names a whole alarm record, as the log viewer's alarm grid binds it, from its AlarmAssociation and AlarmSource.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var record = value as AlarmLogRecord;
            return Convert(record == null ? null : new object[] { record.AlarmAssociation, record.AlarmSource }, targetType, parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values == null || values.Length < 2 || values[1] == null)
            {
                return Properties.Resources.Infrastructure_ValueConverters_AlarmAssociationToStringConverter_Invalid;
            }

            var association = values[0] == null ? (short?)null : System.Convert.ToInt16(values[0]);

            switch ((AlarmSourceType)System.Convert.ToInt32(values[1]))
            {
                case AlarmSourceType.SystemAlarm:
                    return SystemAlarmTypeToStringConverter.Convert(association);
                case AlarmSourceType.ChannelAlarm:
                    return ChannelTypeToStringConverter.ConvertToName(association);
                default:
                    return Properties.Resources.Infrastructure_ValueConverters_AlarmAssociationToStringConverter_Invalid;
            }
        }

        /// <summary>
        /// One-way only.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
