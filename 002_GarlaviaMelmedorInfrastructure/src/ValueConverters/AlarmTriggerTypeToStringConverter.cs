/*
 * Turns an alarm trigger into a localized display string for one-way binding. It accepts an alarm
 * log record, the AlarmTriggerType enum, a short or an int. The binding entry point checks for a
 * string target, dispatches on the exact runtime type and calls the static overloads, which end in
 * the enum overload's switch. A log record is first checked on its source: one source value gives
 * a fixed System text, and otherwise its trigger field decides. Anything that cannot be placed
 * yields the Invalid text.
 */
using System;
using System.Windows.Data;
using Garlavia.Melmedor.DataModel;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Garlavia.Melmedor.Infrastructure.ValueConverters
{
    public class AlarmTriggerTypeToStringConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType == null)
            {
                throw new ArgumentNullException("targetType");
            }
            if (targetType != typeof(string))
            {
                throw new ArgumentException("targetType");
            }

            if (value == null)
            {
                return Properties.Resources.Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_Invalid;
            }

            Type type = value.GetType();

            // The record is handled as a whole because its source field, not only its trigger
            // number, decides which text is shown.
            if (type == typeof(AlarmLogRecord))
            {
                return Convert((AlarmLogRecord)value);
            }
            else if (type == typeof(AlarmTriggerType))
            {
                return Convert((AlarmTriggerType)value);
            }
            else if (type == typeof(Nullable<short>))
            {
                return Convert((Nullable<short>)value);
            }
            else if (type == typeof(short))
            {
                // As with alarm states, the short is unboxed as short and then widened, since a
                // direct object-to-int cast would throw.
                return Convert((int)(short)value);
            }
            else if (type == typeof(int))
            {
                return Convert((int)value); 
            }

            return Properties.Resources.Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_Invalid;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {            
            throw new NotImplementedException();
        }

        #endregion

        /// <summary>
        /// A record whose AlarmSource equals 2 always shows the System text, whatever its trigger.
        /// Any other source value, for example 1, passes AlarmTrigger on to whichever Convert
        /// overload matches that field's declared type.
        /// </summary>
        public static string Convert(AlarmLogRecord alarmLogRecord)
        {
            if (alarmLogRecord.AlarmSource == 2)
            {
                return Properties.Resources.Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_System;
            }
            else
            {
                return Convert(alarmLogRecord.AlarmTrigger);
            }
        }

        /// <summary>
        /// Five trigger kinds have their own text. UnknownTrigger has no case of its own, and
        /// members without a case get the Invalid text.
        /// </summary>
        public static string Convert(AlarmTriggerType triggerType)
        {
            switch (triggerType)
            {
                case AlarmTriggerType.LowLow:
                    {
                        return Properties.Resources.Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_LowLow;
                    }
                case AlarmTriggerType.Low:
                    {
                        return Properties.Resources.Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_Low;
                    }
                case AlarmTriggerType.High:
                    {
                        return Properties.Resources.Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_High;
                    }
                case AlarmTriggerType.HighHigh:
                    {
                        return Properties.Resources.Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_HighHigh;
                    }
                case AlarmTriggerType.Rate:
                    {
                        return Properties.Resources.Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_Rate;
                    }
                default:
                    {
                        return Properties.Resources.Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_Invalid;
                    }
            }
        }

        /// <summary>
        /// A null short is treated as UnknownTrigger; any other value, such as 3, is widened and
        /// checked against the enum's defined values by the int overload.
        /// </summary>
        public static string Convert(Nullable<short> triggerType)
        {
            if (!triggerType.HasValue)
            {
                return Convert(AlarmTriggerType.UnknownTrigger);
            }

            return Convert((int)triggerType.Value);
        }

        /// <summary>
        /// Enum.IsDefined guards the cast, so an out-of-range number such as 500 never reaches the
        /// switch as an unnamed enum value; UnknownTrigger is used instead.
        /// </summary>
        public static string Convert(int triggerType)
        {
            if (Enum.IsDefined(typeof(AlarmTriggerType), triggerType))
            {
                return Convert((AlarmTriggerType)triggerType);
            }

            return Convert(AlarmTriggerType.UnknownTrigger);  
        }

    }
}
