/*
 * Answers unit questions for display: which unit a data channel is shown in by default, how many
 * decimal digits a unit is formatted and rounded to, and which unit a running total of a given
 * unit is reported in. The default-display choice depends on a settings object fetched once from
 * the service locator and cached for the life of the process. The other methods are plain switches
 * on MeasurementUnitType. RoundOff builds on GetNumberDecimalDigits, so rounding and formatting
 * precision always agree.
 */
using System;

using Microsoft.Practices.ServiceLocation;

using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Data;
using log4net;
using Garlavia.Melmedor.Infrastructure.Commands;

namespace Garlavia.Melmedor.Infrastructure.Units
{
    /// <summary>
    /// Manages how one MeasurementUnitType gets represented throughout the app. Likely provides additional units for viewing.
    /// </summary>
    public static class MeasurementUnitManager
    {
        private static UnitSettings UnitSettings { get; set; }

        /// <summary>
        /// Static initializer
        /// </summary>
        static MeasurementUnitManager()
        {
            // Resolved on first use of the class, so the service locator must be configured before
            // then. An exception here surfaces as TypeInitializationException, and every later use
            // of the class throws the same way.
            UnitSettings = ServiceLocator.Current.GetInstance<UnitSettings>();
        }
        
        /// <summary>
        /// WARNING. This only returns the default display unit for the incoming data channel.  The unit can change
        /// from one log to the next for a given instrument/data channel/log channel.
        /// </summary>
        public static MeasurementUnitType GetDefaultDisplayUnitsForChannel(IDataChannel dataChannel, MeasurementUnitType instrumentUnits)
        {
            // The instrument's own unit is the fallback. It is returned unchanged when the option
            // is anything other than ApplicationUnits, or when the channel's unit group has no
            // case below.
            var unit = instrumentUnits;

            if (UnitSettings.DefaultLogChannelUnitOptionType == DefaultLogChannelUnitOptionType.ApplicationUnits)
            {
                // The channel type picks a unit group, and each handled group maps to the user's
                // preferred unit for that group. For example, a channel in the Temperature group
                // returns whatever PreferredDisplayUnitsForTemperature holds.
                var unitGroup = UnitGroup.UnitGroupTypeByChannelType[dataChannel.ChannelType];
                switch (unitGroup)
                {
                    case UnitGroupType.Length:
                        unit = UnitSettings.PreferredDisplayUnitsForLength.MeasurementUnitType;
                        break;
                    case UnitGroupType.Rain:
                        unit = UnitSettings.PreferredDisplayUnitsForRain.MeasurementUnitType;
                        break;
                    case UnitGroupType.Velocity:
                        unit = UnitSettings.PreferredDisplayUnitsForVelocity.MeasurementUnitType;
                        break;
                    case UnitGroupType.Flow:
                        unit = UnitSettings.PreferredDisplayUnitsForFlow.MeasurementUnitType;
                        break;
                    case UnitGroupType.Temperature:
                        unit = UnitSettings.PreferredDisplayUnitsForTemperature.MeasurementUnitType;
                        break;
                    default:
                        // leave the unit type as it is!
                        break;
                }
            }

            return unit;
        }

        /// <summary>
        /// Returns the decimal formatter for a MeasurementUnitType
        /// </summary>
        /// <param name="measurementUnitType">The unit type to get the number of decimal digits for.</param>
        public static Int32 GetNumberDecimalDigits(MeasurementUnitType measurementUnitType)
        {
            switch (measurementUnitType)
            {
                case MeasurementUnitType.Time:
                    return 3;

                case MeasurementUnitType.AmountDevice:
                    return 0;

                case MeasurementUnitType.BattVolt:
                case MeasurementUnitType.Celsius:
                case MeasurementUnitType.Fahrenheit:
                    return 1;
                case MeasurementUnitType.PercentBrix:
                    return 4;
                // Any unit not listed, including enum members added later, falls back to two
                // decimal digits.
                default:
                    return 2;
            }
        }

        public static MeasurementUnitType GetUnitTypeForTotal(MeasurementUnitType dataUnitType)
        {
            // Units not listed in the switch have no separate total unit and are returned as
            // given.
            MeasurementUnitType result = dataUnitType;

            // Several source units collapse into one total unit per family; for example,
            // Totalized_ml and TotalGallons both map to Totalizer_l.
            switch (dataUnitType)
            {
                case MeasurementUnitType.Totalized_l:
                case MeasurementUnitType.Totalized_ml:
                case MeasurementUnitType.Totalized_oz:
                case MeasurementUnitType.TotalGallons:
                case MeasurementUnitType.Totalizer_ac_ft:
                    result = MeasurementUnitType.Totalizer_l;
                    break;
                case MeasurementUnitType.GallonsPerHourTotalized:
                case MeasurementUnitType.LitersPerHourTotalized:
                case MeasurementUnitType.LitersPerHourTotalized2:
                case MeasurementUnitType.InstantRate_l_min:
                    result = MeasurementUnitType.TotalLitersPerHour;
                    break;
                case MeasurementUnitType.NofuPerMiliLiterTotalized:
                case MeasurementUnitType.NtuPerMiliLiterInstantRate:
                case MeasurementUnitType.TurbAvgSecs:
                case MeasurementUnitType.TurbAvgTime:
                    result = MeasurementUnitType.NtuMilliliter;
                    break;
                case MeasurementUnitType.CountsPerMiliLiterInstantRate:
                case MeasurementUnitType.CountsPerMiliLiterInstantRate2:
                    result = MeasurementUnitType.TurbLongMilliLiter;
                    break;
                case MeasurementUnitType.CountsPerMiliLiterTotalized:
                case MeasurementUnitType.TurbCountSecs:
                case MeasurementUnitType.TurbCountAvgSecs:
                case MeasurementUnitType.TurbCountAvgTime:
                    result = MeasurementUnitType.TurbCountMilliLiter;
                    break;
            }

            return result;
        }

        public static double RoundOff(double x, MeasurementUnitType units)
        {
            var decimalDigits = GetNumberDecimalDigits(units);
            // Math.Round with a digit count uses banker's rounding. RoundOff(2.5, AmountDevice)
            // rounds to 0 digits and gives 2, while RoundOff(3.5, AmountDevice) gives 4.
            return Math.Round(x, decimalDigits);
        }
    }
}
