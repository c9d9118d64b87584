/*
 * Turns an alarm state into a localized display string for one-way binding. The state can arrive
 * as the AlarmStateType enum, a short or an int. The binding entry point accepts only string
 * targets and dispatches on the value's exact runtime type. It then hands off to the static
 * overloads, which all narrow down to the enum overload's switch. Any value it cannot place yields
 * the resource's Invalid text.
 */
using System;
using System.Windows.Data;
using Garlavia.Melmedor.DataModel;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Garlavia.Melmedor.Infrastructure.ValueConverters
{
    public class AlarmStateTypeToStringConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType == null)
            {
                throw new ArgumentNullException("targetType");
            }
            // Only string targets are accepted; any other target type throws instead of returning
            // a default text.
            if (targetType != typeof(string))
            {
                throw new ArgumentException("targetType");
            }

            if (value == null)
            {
                return Properties.Resources.Infrastructure_ValueConverters_AlarmStateTypeToStringConverter_Invalid;
            }

            // Dispatch compares exact runtime types, so a long, a string or an enum of another
            // type falls through to the Invalid text below.
            Type type = value.GetType();

            if (type == typeof(AlarmStateType))
            {
                return Convert((AlarmStateType)value);
            }
            else if (type == typeof(Nullable<short>))
            {
                return Convert((Nullable<short>)value);
            }
            else if (type == typeof(short))
            {
                // A boxed short has to be unboxed as short before it is widened, because casting
                // the object straight to int throws InvalidCastException.
                return Convert((int)(short)value);
            }
            else if (type == typeof(int))
            {
                return Convert((int)value); 
            }

            return Properties.Resources.Infrastructure_ValueConverters_AlarmStateTypeToStringConverter_Invalid;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {            
            throw new NotImplementedException();
        }

        #endregion

        /// <summary>
        /// Only AlarmSet and AlarmClear have their own text, and every other member gets the
        /// Invalid text through the default branch.
        /// </summary>
        public static string Convert(AlarmStateType stateType)
        {
            switch (stateType)
            {
                case AlarmStateType.AlarmSet:
                    {
                        return Properties.Resources.Infrastructure_ValueConverters_AlarmStateTypeToStringConverter_AlarmSet;
                    }
                case AlarmStateType.AlarmClear:
                    {
                        return Properties.Resources.Infrastructure_ValueConverters_AlarmStateTypeToStringConverter_AlarmClear;
                    }
                default:
                    {
                        return Properties.Resources.Infrastructure_ValueConverters_AlarmStateTypeToStringConverter_Invalid;
                    }
            }
        }

        public static string Convert(Nullable<short> alarmStateType)
        {
            if (!alarmStateType.HasValue)
            {
                return Convert(AlarmStateType.UnknownAlarmState);
            }

            return Convert((int)alarmStateType.Value);
        }

        /// <summary>
        /// Enum.IsDefined guards the cast, so a number such as 99 that no member holds is mapped to
        /// UnknownAlarmState. That member has no case of its own in the switch above.
        /// </summary>
        public static string Convert(int stateType)
        {
            if (Enum.IsDefined(typeof(AlarmStateType), stateType))
            {
                return Convert((AlarmStateType)stateType);
            }

            return Convert(AlarmStateType.UnknownAlarmState);  
        }

    }
}
