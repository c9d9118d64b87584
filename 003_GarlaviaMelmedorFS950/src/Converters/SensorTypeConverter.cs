/*
 * Translates sensor types between the SensorType imported from the Modbus enumerations and
 * Garlavia.Melmedor.DataModel.SensorType. The DataModel type is written out in full because the
 * two types share a name. The two static GetSensorType overloads carry the same ten pairs in
 * mirrored switches and both start from a twelve-inch result. Any value without a case, including
 * the twelve-inch member itself, therefore comes out as the twelve-inch member of the other
 * enumeration. Convert exposes the Modbus-to-DataModel direction to WPF bindings after checking
 * the value and target types.
 */
namespace Garlavia.Melmedor.FS950.Converters
{
    #region Namespace Directives

    using System;
    using System.Globalization;
    using System.Windows.Data;

    using Modbus.Garlavia.FS950.Enumerations;

    #endregion

    /// <summary>
    /// Sensor Amplitude Type Converter.
    /// </summary>
    public class SensorTypeConverter : IValueConverter
    {
        #region Methods

        /// <summary>
        /// Gets the sensor type.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        public static Garlavia.Melmedor.DataModel.SensorType GetSensorType(Modbus.Garlavia.FS950.Enumerations.SensorType value)
        {
            // Sensor12inch is the fallback: the switch has no default and no twelve-inch case, so
            // Modbus Sensor12Inch and any unlisted value leave this result unchanged.
            Garlavia.Melmedor.DataModel.SensorType sensorType = Garlavia.Melmedor.DataModel.SensorType.Sensor12inch;

            // Unqualified SensorType in these labels resolves to the Modbus enumeration through
            // the using directive, matching the parameter. For example, Sensor6Inch1Mhz becomes
            // DataModel Sensor6inch1MHz.
            switch (value)
            {
                case SensorType.Sensor2Inch:
                    sensorType = Garlavia.Melmedor.DataModel.SensorType.Sensor2inch;
                    break;
                case SensorType.Sensor6Inch2Mhz:
                    sensorType = Garlavia.Melmedor.DataModel.SensorType.Sensor6inch2MHz;
                    break;
                case SensorType.Sensor6Inch1Mhz:
                    sensorType = Garlavia.Melmedor.DataModel.SensorType.Sensor6inch1MHz;
                    break;
                case SensorType.Sensor12Inch2Mhz:
                    sensorType = Garlavia.Melmedor.DataModel.SensorType.Sensor12inch2MHz;
                    break;
                case SensorType.Sensor12Inch1Mhz:
                    sensorType = Garlavia.Melmedor.DataModel.SensorType.Sensor12inch1MHz;
                    break;
                case SensorType.OnLineTransducer:
                    sensorType = Garlavia.Melmedor.DataModel.SensorType.SensorOnlineTransducer;
                    break;
                case SensorType.Simulator:
                    sensorType = Garlavia.Melmedor.DataModel.SensorType.SensorSimulator;
                    break;
                case SensorType.Sensor24Inch:
                    sensorType = Garlavia.Melmedor.DataModel.SensorType.Sensor24inch;
                    break;
                case SensorType.Sensor24Inch05:
                    sensorType = Garlavia.Melmedor.DataModel.SensorType.Sensor24inch05;
                    break;
                case SensorType.Optimizer350:
                    sensorType = Garlavia.Melmedor.DataModel.SensorType.SensorOptimizer350;
                    break;
            }

            return sensorType;
        }

        /// <summary>
        /// Gets the sensor type.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        public static SensorType GetSensorType(Garlavia.Melmedor.DataModel.SensorType value)
        {
            // Mirror of the fallback in the other overload: DataModel Sensor12inch has no case, so
            // it and any unlisted value yield Modbus Sensor12Inch. This keeps the twelve-inch
            // member stable across a round trip.
            SensorType sensorType = SensorType.Sensor12Inch;

            // Each case reverses one pair of the other overload, so a mapped value survives a
            // round trip. DataModel Sensor24inch05 gives Sensor24Inch05, which maps back to
            // Sensor24inch05.
            switch (value)
            {
                case Garlavia.Melmedor.DataModel.SensorType.Sensor2inch:
                    sensorType = SensorType.Sensor2Inch;
                    break;
                case Garlavia.Melmedor.DataModel.SensorType.Sensor6inch2MHz:
                    sensorType = SensorType.Sensor6Inch2Mhz;
                    break;
                case Garlavia.Melmedor.DataModel.SensorType.Sensor6inch1MHz:
                    sensorType = SensorType.Sensor6Inch1Mhz;
                    break;
                case Garlavia.Melmedor.DataModel.SensorType.Sensor12inch2MHz:
                    sensorType = SensorType.Sensor12Inch2Mhz;
                    break;
                case Garlavia.Melmedor.DataModel.SensorType.Sensor12inch1MHz:
                    sensorType = SensorType.Sensor12Inch1Mhz;
                    break;
                case Garlavia.Melmedor.DataModel.SensorType.SensorOnlineTransducer:
                    sensorType = SensorType.OnLineTransducer;
                    break;
                case Garlavia.Melmedor.DataModel.SensorType.SensorSimulator:
                    sensorType = SensorType.Simulator;
                    break;
                case Garlavia.Melmedor.DataModel.SensorType.Sensor24inch:
                    sensorType = SensorType.Sensor24Inch;
                    break;
                case Garlavia.Melmedor.DataModel.SensorType.Sensor24inch05:
                    sensorType = SensorType.Sensor24Inch05;
                    break;
                case Garlavia.Melmedor.DataModel.SensorType.SensorOptimizer350:
                    sensorType = SensorType.Optimizer350;
                    break;
            }

            return sensorType;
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
            // Checked before the type test below, whose value.GetType() call would otherwise throw
            // a NullReferenceException.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // The binding target must be exactly the DataModel SensorType; object or nullable
            // targets fail this equality test and throw.
            if (targetType != typeof(Garlavia.Melmedor.DataModel.SensorType))
            {
                throw new ArgumentException("targetType");
            }

            // Accepts only a boxed Modbus SensorType, because a boxed enum reports its own enum
            // type. A boxed DataModel SensorType or an integer is rejected.
            if (value.GetType() != typeof(SensorType))
            {
                throw new ArgumentException("value");
            }

            // Casting to the Modbus type selects the overload that returns the DataModel
            // SensorType.
            return GetSensorType((SensorType)value);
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
            throw new NotImplementedException();
        }

        #endregion
    }
}
