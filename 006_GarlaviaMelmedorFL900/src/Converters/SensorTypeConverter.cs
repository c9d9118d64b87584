/*
 * Translates sensor type identifiers between the device library's TNBLSensorTypes.eSensorTypeID
 * and the data model's SensorType. There is a switch for each direction, both named GetSensorType,
 * and a WPF Convert that validates its input before calling the device-to-model switch. Both
 * switches start from the Relative type and overwrite it only for the eight types they list. Any
 * other value, including Relative itself, comes out as Relative rather than failing.
 */
using System;
using System.Windows.Data;

using Garlavia.Melmedor.DataModel;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Converters
{
    public class SensorTypeConverter : IValueConverter
    {
        /// <summary>
        /// Unlike the unit mapping, there is no error result here. An unlisted device code comes
        /// back as SensorType.kNBL_SensorTypeRelative and cannot be told apart from a genuine
        /// Relative sensor.
        /// </summary>
        public static SensorType GetSensorType(TNBLSensorTypes.eSensorTypeID value)
        {
            // This starting value is what handles the unlisted cases, because the default branch
            // only breaks. Without it the code would not compile, since that path never assigns
            // type.
            SensorType type = SensorType.kNBL_SensorTypeRelative;
            switch (value)
            {
                case TNBLSensorTypes.eSensorTypeID.kNBL_SensorTypeSwitch:
                    type = SensorType.kNBL_SensorTypeSwitch;
                    break;

                case TNBLSensorTypes.eSensorTypeID.kNBL_SensorTypeAnalog:
                    type = SensorType.kNBL_SensorTypeAnalog;
                    break;

                case TNBLSensorTypes.eSensorTypeID.kNBL_SensorTypeContinuous:
                    type = SensorType.kNBL_SensorTypeContinuous;
                    break;

                case TNBLSensorTypes.eSensorTypeID.kNBL_SensorTypeCounter:
                    type = SensorType.kNBL_SensorTypeCounter;
                    break;

                case TNBLSensorTypes.eSensorTypeID.kNBL_SensorTypeAnalogAlarm:
                    type = SensorType.kNBL_SensorTypeAnalogAlarm;
                    break;

                case TNBLSensorTypes.eSensorTypeID.kNBL_SensorTypeTrendFile:
                    type = SensorType.kNBL_SensorTypeTrendFile;
                    break;

                case TNBLSensorTypes.eSensorTypeID.kNBL_SensorTypeAnalogOut:
                    type = SensorType.kNBL_SensorTypeAnalogOut;

                    break;

                case TNBLSensorTypes.eSensorTypeID.kNBL_SensorTypeDigitalOut:
                    type = SensorType.kNBL_SensorTypeDigitalOut;
                    break;

                default:
                    break;
            }
            return type;
        }

        /// <summary>
        /// Reverse direction: the same eight types map back one to one, so those eight survive a
        /// round trip. Every other model value is sent to the device as Relative.
        /// </summary>
        public static TNBLSensorTypes.eSensorTypeID GetSensorType(SensorType value)
        {
            // This switch has no default label at all, so this initial Relative value is the only
            // fallback.
            TNBLSensorTypes.eSensorTypeID type = TNBLSensorTypes.eSensorTypeID.kNBL_SensorTypeRelative;
            switch (value)
            {
                case SensorType.kNBL_SensorTypeSwitch:
                    type = TNBLSensorTypes.eSensorTypeID.kNBL_SensorTypeSwitch;
                    break;

                case SensorType.kNBL_SensorTypeAnalog:
                    type = TNBLSensorTypes.eSensorTypeID.kNBL_SensorTypeAnalog;
                    break;

                case SensorType.kNBL_SensorTypeContinuous:
                    type = TNBLSensorTypes.eSensorTypeID.kNBL_SensorTypeContinuous;
                    break;

                case SensorType.kNBL_SensorTypeCounter:
                    type = TNBLSensorTypes.eSensorTypeID.kNBL_SensorTypeCounter;
                    break;

                case SensorType.kNBL_SensorTypeAnalogAlarm:
                    type = TNBLSensorTypes.eSensorTypeID.kNBL_SensorTypeAnalogAlarm;
                    break;

                case SensorType.kNBL_SensorTypeTrendFile:
                    type = TNBLSensorTypes.eSensorTypeID.kNBL_SensorTypeTrendFile;
                    break;

                case SensorType.kNBL_SensorTypeAnalogOut:
                    type = TNBLSensorTypes.eSensorTypeID.kNBL_SensorTypeAnalogOut;
                    break;

                case SensorType.kNBL_SensorTypeDigitalOut:
                    type = TNBLSensorTypes.eSensorTypeID.kNBL_SensorTypeDigitalOut;
                    break;
            }
            return type;
        }

        /// <summary>
        /// Same checks as the unit converter. A null value, a target type other than exactly
        /// SensorType, or a boxed value that is not the device enum all throw, while an unlisted
        /// device code quietly becomes Relative.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            if (targetType != typeof(SensorType))
            {
                throw new ArgumentException("targetType");
            }
            if (value.GetType() != typeof(TNBLSensorTypes.eSensorTypeID))
            {
                throw new ArgumentException("value");
            }
            return GetSensorType((TNBLSensorTypes.eSensorTypeID)value);

        }
        /// <summary>
        /// Always throws, so any binding that uses this converter must be one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }


    }
}
