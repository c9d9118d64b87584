/*
 * Turns a system alarm code into display text for one-way WPF binding, and offers the same mapping
 * as static overloads. An incoming value may be the enum itself, a short or an int. Numeric forms
 * are checked with Enum.IsDefined and cast, and every path ends in the enum overload, which picks
 * a resource string or a fixed literal. Null, unsupported types, undefined numbers and alarm types
 * without a case all produce the same Invalid resource text.
 */
using System;
using System.Windows;
using System.Windows.Data;

using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Properties;
using log4net;
using Garlavia.Melmedor.Infrastructure.Commands;

namespace Garlavia.Melmedor.Infrastructure.ValueConverters
{
    public class SystemAlarmTypeToStringConverter : IValueConverter
    {
        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The target-type checks come before the value checks, so a null targetType throws
            // even when the value is null.
            if (targetType == null)
            {
                throw new ArgumentNullException("targetType");
            }

            // Only an exact string target is accepted; binding to an object-typed property, for
            // example, throws ArgumentException.
            if (targetType != typeof(String))
            {
                throw new ArgumentException("targetType");
            }

            // check for null
            if (value == null)
            {
                // Null maps straight to the Invalid resource, the same text the switch default
                // returns.
                return Resources.Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_Invalid;
            }

            // Types are matched exactly, so a byte, long or string holding an alarm code is not
            // converted and yields the Invalid text.
            Type valueType = value.GetType();
            if (valueType == typeof(SystemAlarmType))
            {
                // A boxed enum skips the IsDefined check, but an undefined value still lands in
                // the switch default.
                return Convert((SystemAlarmType)value);
            }

            // A boxed short? with a value arrives as a plain short, so this short branch
            // handles it.
            if (valueType == typeof(short))
            {
                // Unboxing a boxed short to short? succeeds, and the nullable overload then widens
                // it to int for the range check.
                return Convert((short?)value);
            }

            if (valueType == typeof(int))
            {
                return Convert((int)value);
            }

            return Resources.Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_Invalid;
        }

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only source-to-target conversion exists; any write-back through this converter
            // throws.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Each listed member maps to its own localized resource, except the last six. Those return
        /// fixed English text that does not change with the resource culture.
        /// </summary>
        public static string Convert(SystemAlarmType systemAlarmType)
        {
            switch (systemAlarmType)
            {
                case SystemAlarmType.LowMainPower:
                    return Resources.Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_LowMainPower;

                case SystemAlarmType.LowRtcPower:
                    return Resources.Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_LowRtcPower;

                case SystemAlarmType.LowSlateMemory:
                    return Resources.Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_LowSlateMemory;

                case SystemAlarmType.SlateMemoryFull:
                    return Resources.Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_SlateMemoryFull;

                case SystemAlarmType.SensorTimeout:
                    return Resources.Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_SensorTimeout;

                case SystemAlarmType.SensorIdError:
                    return Resources.Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_SensorIdError;

                case SystemAlarmType.SampleProgramStart:
                    return Resources.Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_SampleProgramStart;

                case SystemAlarmType.SampleProgramEnd:
                    return Resources.Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_SampleProgramEnd;

                case SystemAlarmType.BottleChange:
                    return Resources.Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_BottleChange;

                case SystemAlarmType.PumpForward:
                    return Resources.Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_PumpForward;

                case SystemAlarmType.PumpReverse:
                    return Resources.Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_PumpReverse;

                case SystemAlarmType.SampleComplete:
                    return Resources.Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_SampleComplete;

                case SystemAlarmType.EntireSample:
                    return Resources.Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_EntireSample;

                case SystemAlarmType.MissedSample:
                    return Resources.Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_MissedSample;

                case SystemAlarmType.PurgeError:
                    return Resources.Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_PurgeError;

                case SystemAlarmType.DistributorError:
                    return Resources.Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_DistributorError;

                case SystemAlarmType.PumpFault:
                    return Resources.Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_PumpFault;

                case SystemAlarmType.FullBottle:
                    return Resources.Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_FullBottle;

                case SystemAlarmType.StartSample:
                    return "Internal Digital Input 1";

                case SystemAlarmType.ChangeBottle:
                    return "Internal Digital Input 2";

                case SystemAlarmType.NextSample:
                    return "IO9000 Digital Input 1";

                case SystemAlarmType.ChangeNextBottle:
                    return "IO9000 Digital Input 2";

                case SystemAlarmType.StartNewProgram:
                    return "IO9000 Digital Input 3";

                case SystemAlarmType.FlowPulse:
                    return "IO9000 Digital Input 4";

                // Covers Invalid itself and any member without a case. An alarm type added to the
                // enum without a case here is therefore shown as invalid.
                default:
                    return Resources.Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_Invalid;
            }
        }

        public static string Convert(short? systemAlarmType)
        {
            if (!systemAlarmType.HasValue)
            {
                // A missing value goes through the enum overload's default, giving the same
                // Invalid text as any other unknown code.
                return Convert(SystemAlarmType.Invalid);
            }

            return Convert((int)systemAlarmType.Value);
        }

        public static string Convert(int systemAlarmType)
        {
            // Guards the cast. For example, an int that is not a SystemAlarmType member returns
            // the Invalid text instead of reaching the switch with an out-of-range value.
            if (Enum.IsDefined(typeof(SystemAlarmType), systemAlarmType))
            {
                return Convert((SystemAlarmType)systemAlarmType);
            }

            return Convert(SystemAlarmType.Invalid);
        }
    }
}
