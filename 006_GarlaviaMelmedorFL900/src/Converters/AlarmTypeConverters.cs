/*
 * Maps fields of a device alarm log record onto the data-model alarm types. State, source and
 * trigger come from plain enum casts that keep the numeric value, so each pair of enums must share
 * the same numbering. Association and base unit depend on the record's alarm type: channel alarms
 * go from the record's log channel data source and parameter type to a channel type, digital-input
 * alarms use the alarm ID, and other kinds give null or an unknown unit.
 */
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.AlarmLog;
using Modbus.Garlavia.NBL.RPTemplate;

namespace Garlavia.Melmedor.FL900.Converters
{
    public static class AlarmTypeConverters
    {
        public static AlarmStateType GetAlarmState(TAlarmLogRec fl9AlarmLogRecord)
        {
            return (AlarmStateType)fl9AlarmLogRecord.AlarmState;
        }

        public static AlarmSourceType GetAlarmSource(TAlarmLogRec fl9AlarmLogRecord)
        {
            return (AlarmSourceType)fl9AlarmLogRecord.AlarmType;
        }

        /// <summary>
        /// Only channel alarms carry trigger settings; every other alarm type gives null instead of
        /// reading ChannelAlarmSettings.
        /// </summary>
        public static AlarmTriggerType? GetAlarmTrigger(TAlarmLogRec fl9AlarmLogRecord)
        {
            return fl9AlarmLogRecord.AlarmType == TAlarmLogRec.eAlarmType.atChannel
                ? (AlarmTriggerType)fl9AlarmLogRecord.ChannelAlarmSettings.TriggerType
                : (AlarmTriggerType?)null;
        }

        public static AlarmTriggerType GetAlarmTriggerType(TChannelAlarmSettings.eTriggerType value)
        {
            return (AlarmTriggerType)value;
        }

        /// <summary>
        /// For a channel alarm the result is the channel type's numeric value; for a digital-input
        /// alarm it is the alarm ID, cast to short.
        /// </summary>
        public static short? GetAlarmAssociation(TAlarmLogRec fl9AlarmLogRecord)
        {
            switch (fl9AlarmLogRecord.AlarmType)
            {
                case TAlarmLogRec.eAlarmType.atChannel:
                    return (short)ChannelTypeConverters.GetChannelType(
                        TNBLChannelTypes.GetChannelID(
                            fl9AlarmLogRecord.LogChannel.DataSource,
                            fl9AlarmLogRecord.LogChannel.ParameterType));
                case TAlarmLogRec.eAlarmType.atDigitalIn:
                    return (short)fl9AlarmLogRecord.AlarmID;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Without a channel there is no measured quantity, so non-channel alarms report
        /// UnitUnknown.
        /// </summary>
        public static MeasurementUnitType GetAlarmBaseUnit(TAlarmLogRec fl9AlarmLogRecord)
        {
            switch (fl9AlarmLogRecord.AlarmType)
            {
                case TAlarmLogRec.eAlarmType.atChannel:
                    return BaseMeasurementUnits.GetBaseMeasurementUnitType(
                        ChannelTypeConverters.GetChannelType(
                            TNBLChannelTypes.GetChannelID(
                                fl9AlarmLogRecord.LogChannel.DataSource,
                                fl9AlarmLogRecord.LogChannel.ParameterType)));
                default:
                    return MeasurementUnitType.UnitUnknown;
            }
        }
    }
}
