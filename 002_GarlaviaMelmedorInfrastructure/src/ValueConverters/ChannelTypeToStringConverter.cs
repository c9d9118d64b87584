/*
 * Produces the display name or the abbreviation of a channel type for a one-way binding, and the
 * converter parameter chooses between them. Values can arrive as the ChannelType enum, a short or
 * an int. The binding entry point validates the target and the parameter, dispatches on the
 * value's exact runtime type and calls the static overloads. Those overloads reduce numbers to the
 * enum, using UnassignedChannel for null or undefined numbers. They end in the GetFullName or
 * GetShortName extension.
 */
using System;
using System.Windows.Data;
using Garlavia.Melmedor.DataModel;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;

namespace Garlavia.Melmedor.Infrastructure.ValueConverters
{
    public class ChannelTypeToStringConverter : IValueConverter
    {
        #region Types

        /// <summary>
        /// Internal form of the two parameter strings the converter accepts.
        /// </summary>
        public enum StringType
        {
            Name,
            Abbreviation
        }

        #endregion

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

            // The parameter is checked before the value, so a binding has to pass Name or
            // Abbreviation even when its value is null.
            if (parameter.GetType() != typeof(string))
            {
                throw new ArgumentException("parameter");
            }

            string parameterValue = (string)parameter;

            // The comparison is exact and case-sensitive, so name or NAME is rejected with
            // ArgumentException.
            if (parameterValue != "Name" && parameterValue != "Abbreviation")
            {
                throw new ArgumentException("parameter");
            }

            StringType stringType = (parameterValue == "Name") ? StringType.Name : StringType.Abbreviation;            

            // A null value gives the Invalid text from the resources. This differs from the
            // UnassignedChannel name returned for an unsupported value type at the end.
            if (value == null)
            {
                return Properties.Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Invalid;
            }

            Type type = value.GetType();

            // Each supported value type has its own switch so that the cast matches the static
            // overload for that type; the default branches give the Name result.
            if (type == typeof(Nullable<short>))
            {
                switch (stringType)
                {
                    case StringType.Name:
                    {
                        return ConvertToName((Nullable < short > )value);                        
                    }

                    case StringType.Abbreviation:
                    {
                        return ConvertToAbbreviation((Nullable<short>)value);
                    }

                    default:
                    {
                        return ConvertToName((Nullable<short>)value);                        
                    }
                }
            }
            else if (type == typeof(ChannelType))
            {
                switch (stringType)
                {
                    case StringType.Name:
                    {
                        return ConvertToName((ChannelType)value);                        
                    }

                    case StringType.Abbreviation:
                    {
                        return ConvertToAbbreviation((ChannelType)value);
                    }

                    default:
                    {
                        return ConvertToName((ChannelType)value);
                    }
                }
            }
            else if (type == typeof(short))
            {
                // The short is unboxed as short first and then widened for the int overloads.
                switch (stringType)
                {
                    case StringType.Name:
                    {
                        return ConvertToName((int)(short)value);
                    }

                    case StringType.Abbreviation:
                    {
                        return ConvertToAbbreviation((int)(short)value);
                    }

                    default:
                    {
                        return ConvertToName((int)(short)value);
                    }
                }
            }
            else if (type == typeof(int))
            {
                switch (stringType)
                {
                    case StringType.Name:
                    {
                        return ConvertToName((int)value);
                    }

                    case StringType.Abbreviation:
                    {
                        return ConvertToAbbreviation((int)value);
                    }
                    default:
                    {
                        return ConvertToName((int)value);
                    }
                }
            }

            // Any other value type, such as a string or a long, falls back to the full name of
            // UnassignedChannel, whatever the parameter asked for.
            return ChannelType.UnassignedChannel.GetFullName();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Conversion methods

        public static string ConvertToName(ChannelType channelType)
        {
            return channelType.GetFullName();
        }

        /// <summary>
        /// A null short is shown as UnassignedChannel; otherwise the number goes through the int
        /// overload to be checked against the enum.
        /// </summary>
        public static string ConvertToName(Nullable<short> channelType)
        {
            if (!channelType.HasValue)
            {
                return ConvertToName(ChannelType.UnassignedChannel); 
            }

            return ConvertToName((int)channelType.Value);
        }

        /// <summary>
        /// Enum.IsDefined keeps undefined numbers from being cast, so a number that no ChannelType
        /// member holds is shown with UnassignedChannel's name.
        /// </summary>
        public static string ConvertToName(int channelType)
        {
            if (Enum.IsDefined(typeof(ChannelType), channelType))
            {
                return ConvertToName((ChannelType)channelType); 
            }

            return ConvertToName(ChannelType.UnassignedChannel);
        }

        public static string ConvertToAbbreviation(ChannelType channelType)
        {
            return channelType.GetShortName();
        }

        public static string ConvertToAbbreviation(Nullable<short> channelType)
        {
            if (!channelType.HasValue)
            {
                return ConvertToAbbreviation(ChannelType.UnassignedChannel);
            }

            return ConvertToAbbreviation((int)channelType.Value);
        }

        /// <summary>
        /// Mirrors the int name overload, so both Name and Abbreviation fall back to the same
        /// UnassignedChannel member.
        /// </summary>
        public static string ConvertToAbbreviation(int channelType)
        {
            if (Enum.IsDefined(typeof(ChannelType), channelType))
            {
                return ConvertToAbbreviation((ChannelType)channelType);
            }

            return ConvertToAbbreviation(ChannelType.UnassignedChannel);
        }

        #endregion
    }
}
