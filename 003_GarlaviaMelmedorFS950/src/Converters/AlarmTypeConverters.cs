namespace Garlavia.Melmedor.FS950.Converters
{
    using System;
    using Garlavia.Melmedor.DataModel;
    using Garlavia.Melmedor.Infrastructure.Properties;
    using global::Modbus.Garlavia.FS950.AlarmLog;
    using global::Modbus.Garlavia.FS950.Enumerations;
    using global::Modbus.Garlavia.FS950.ProgramSettings;

    /// <summary>
    /// Provides conversion functions between disparate enumeration types.
    /// </summary>
    public static class AlarmTypeConverters
    {
        /// <summary>
        /// Get the alarm state type from the alarm log record.
        /// </summary>
        /// <param name="value">
        /// The <see cref="AlarmLogRecord"/>.
        /// </param>
        /// <returns>
        /// Returns the <see cref="AlarmStateType"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if <paramref name="value"/> is null.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown if <paramref name="value"/> has an out-of-range value.
        /// </exception>
        public static AlarmStateType GetAlarmState(IAlarmLogRecord value)
        {
            // Every public method here rejects a null record before reading any of its properties.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Only Clear and Alarm are recognised. Any other status throws instead of falling
            // back, so adding a status to the enumeration needs a case here.
            switch (value.AlarmStatus)
            {
                case AlarmStatusType.Clear:
                    return AlarmStateType.Clear;

                case AlarmStatusType.Alarm:
                    return AlarmStateType.Alarm;

                default:
                    throw new ArgumentOutOfRangeException("value", String.Format("Invalid AlarmStatus: {0}", value.AlarmStatus));
            }
        }

        /// <summary>
        /// Gets the alarm source from the alarm log record.
        /// </summary>
        /// <param name="value">
        /// The <see cref="IAlarmLogRecord"/>.
        /// </param>
        /// <returns>
        /// Returns the <see cref="AlarmSourceType"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if <paramref name="value"/> is null.
        /// </exception>
        public static AlarmSourceType GetAlarmSource(IAlarmLogRecord value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Unlike GetAlarmState, an unknown alarm type never throws. It collapses to Other, so
            // the display keeps working for new types.
            switch (value.AlarmType)
            {
                case AlarmType.SystemAlarm:
                    return AlarmSourceType.SystemAlarm;

                case AlarmType.ChannelAlarm:
                    return AlarmSourceType.ChannelAlarm;

                default:
                    return AlarmSourceType.Other;
            }
        }

        /// <summary>
        /// Gets the alarm trigger type from the <see cref="ChannelAlarmTriggerType"/> value.
        /// </summary>
        /// <param name="value">
        /// The <see cref="ChannelAlarmTriggerType"/>.
        /// </param>
        /// <returns>
        /// Returns the <see cref="AlarmTriggerType"/>.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown if <paramref name="value"/> has an out-of-range value.
        /// </exception>
        public static AlarmTriggerType GetAlarmTriggerType(ChannelAlarmTriggerType value)
        {
            // Calibrate is renamed to Calibration here. This overload never yields Undefined, and
            // unknown values throw.
            switch (value)
            {
                case ChannelAlarmTriggerType.None:
                    return AlarmTriggerType.None;

                case ChannelAlarmTriggerType.High:
                    return AlarmTriggerType.High;

                case ChannelAlarmTriggerType.Low:
                    return AlarmTriggerType.Low;

                case ChannelAlarmTriggerType.Rate:
                    return AlarmTriggerType.Rate;

                case ChannelAlarmTriggerType.Calibrate:
                    return AlarmTriggerType.Calibration;

                default:
                    throw new ArgumentOutOfRangeException("value", String.Format("Invalid AlarmTriggerType: {0}", value));
            }
        }

        /// <summary>
        /// Gets the alarm trigger type from the alarm log record.
        /// </summary>
        /// <param name="value">
        /// The <see cref="IAlarmLogRecord"/>.
        /// </param>
        /// <returns>
        /// Returns the <see cref="AlarmTriggerType"/> or <see cref="AlarmTriggerType.Undefined"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if <paramref name="value"/> is null.
        /// </exception>
        public static AlarmTriggerType GetAlarmTriggerType(IAlarmLogRecord value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Only channel alarms carry a trigger. Any other record type reports Undefined rather
            // than failing.
            if (value.AlarmType != AlarmType.ChannelAlarm)
            {
                return AlarmTriggerType.Undefined;
            }

            // A missing configuration, or one that is not an IChannelAlarm, is also reported as
            // Undefined rather than thrown.
            var alarmConfiguration = value.GetAlarmConfiguration() as IChannelAlarm;
            if (alarmConfiguration == null)
            {
                return AlarmTriggerType.Undefined;
            }

            // This mirrors the mapping in the ChannelAlarmTriggerType overload, so the two must be
            // kept in step when trigger values change.
            switch (alarmConfiguration.AlarmTriggerType)
            {
                case ChannelAlarmTriggerType.None:
                    return AlarmTriggerType.None;

                case ChannelAlarmTriggerType.High:
                    return AlarmTriggerType.High;

                case ChannelAlarmTriggerType.Low:
                    return AlarmTriggerType.Low;

                case ChannelAlarmTriggerType.Rate:
                    return AlarmTriggerType.Rate;

                case ChannelAlarmTriggerType.Calibrate:
                    return AlarmTriggerType.Calibration;

                default:
                    throw new ArgumentOutOfRangeException("value", String.Format("Invalid AlarmTriggerType: {0}", alarmConfiguration.AlarmTriggerType));
            }
        }

        /// <summary>
        /// Gets the alarm association from the alarm log record.
        /// </summary>
        /// <param name="value">
        /// The <see cref="IAlarmLogRecord"/>.
        /// </param>
        /// <returns>
        /// Returns the <see cref="short"/> value or <see langword="null"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if <paramref name="value"/> is null.
        /// </exception>
        public static short? GetAlarmAssociation(IAlarmLogRecord value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // The result depends on the alarm type. A system alarm gives a fixed code for its
            // source, a channel alarm gives its channel type as a short, and any other type gives
            // null.
            switch (value.AlarmType)
            {
                case AlarmType.SystemAlarm:
                    // A system alarm without an ISystemAlarm configuration is treated as malformed
                    // input and throws, instead of returning null.
                    var ispec = value.GetAlarmConfiguration() as ISystemAlarm;
                    if (ispec == null)
                    {
                        throw new ArgumentException("SystemAlarm: GetAlarmConfiguration() invalid.");
                    }

                    // The codes below are fixed per source. Sources not listed give -1 rather than
                    // null, which keeps "unmapped system source" distinct from "neither system nor
                    // channel alarm".
                    switch (ispec.AlarmSource)
                    {
                        case SystemAlarmSourceType.InternalDigitalInput1:
                            return 18;

                        case SystemAlarmSourceType.InternalDigitalInput2:
                            return 19;

                        case SystemAlarmSourceType.IO9000DigitalInput1:
                            return 20;

                        case SystemAlarmSourceType.IO9000DigitalInput2:
                            return 21;

                        case SystemAlarmSourceType.IO9000DigitalInput3:
                            return 22;

                        case SystemAlarmSourceType.IO9000DigitalInput4:
                            return 24;

                        case SystemAlarmSourceType.LowMainPower:
                            return 0;

                        case SystemAlarmSourceType.SensorLowPower:
                            return 4;

                        case SystemAlarmSourceType.SensorSerialCoomError:
                            return 5;

                        default:
                            return -1;
                    }

                case AlarmType.ChannelAlarm:
                    // A channel alarm must supply channel info, and a null result throws
                    // ArgumentException.
                    var chinfo = value.GetChannelInfo();
                    if (chinfo == null)
                    {
                        throw new ArgumentException("ChannelAlarm: GetChannelInfo() invalid.");
                    }

                    // The channel type enumeration value is narrowed to short, so its values must
                    // fit that range.
                    return (short)ChannelTypeConverters.GetChannelType(chinfo);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Gets the alarm base unit from the alarm log record.
        /// </summary>
        /// <param name="value">
        /// The <see cref="IAlarmLogRecord"/>.
        /// </param>
        /// <returns>
        /// Returns the <see cref="MeasurementUnitType"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if <paramref name="value"/> is null.
        /// </exception>
        public static MeasurementUnitType GetAlarmBaseUnit(IAlarmLogRecord value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Only channel alarms have units. Every other type returns Undefined without touching
            // the channel info.
            if (value.AlarmType == AlarmType.ChannelAlarm)
            {
                var chinfo = value.GetChannelInfo();
                if (chinfo == null)
                {
                    throw new ArgumentException("ChannelAlarm: GetChannelInfo() invalid.");
                }

                // The base unit comes from the channel info, not the alarm configuration.
                return MeasurementUnitConverter.GetUnitType(chinfo.BaseUnit);
            }

            return MeasurementUnitType.Undefined;
        }

        /// <summary>
        /// Gets the alarm user unit from the alarm log record.
        /// </summary>
        /// <param name="value">
        /// The <see cref="IAlarmLogRecord"/>.
        /// </param>
        /// <returns>
        /// Returns the <see cref="MeasurementUnitType"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if <paramref name="value"/> is null.
        /// </exception>
        public static MeasurementUnitType GetAlarmUserUnit(IAlarmLogRecord value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Same rule as GetAlarmBaseUnit, but reads the user unit instead of the base unit.
            if (value.AlarmType == AlarmType.ChannelAlarm)
            {
                var chinfo = value.GetChannelInfo();
                if (chinfo == null)
                {
                    throw new ArgumentException("ChannelAlarm: GetChannelInfo() invalid.");
                }

                return MeasurementUnitConverter.GetUnitType(chinfo.UserUnit);
            }

            return MeasurementUnitType.Undefined;
        }
    }
}
