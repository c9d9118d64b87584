using System.Collections.Generic;
using Garlavia.Melmedor.DataModel;

namespace Garlavia.Melmedor.Infrastructure.Units
{
    /// <summary>
    /// The unit group class to handle metric/imperial switching
    /// </summary>
    public class UnitGroup
    {
        /// <summary>
        /// Filled once by the static constructor, in the order Enum.GetValues returns.
        /// </summary>
        public static IList<UnitGroup> AllUnitGroups { get; private set; }

        /// <summary>
        /// Holds an entry for every ChannelType member, with None where no unit group applies.
        /// </summary>
        public static IDictionary<ChannelType, UnitGroupType> UnitGroupTypeByChannelType { get; private set; }

        /// <summary>
        /// Returns unit groups based on their key
        /// </summary>
        public static IDictionary<string, UnitGroup> UnitGroupByKey { get; private set; }

        /// <summary>
        /// Returns unit groups based on their type
        /// </summary>
        public static IDictionary<UnitGroupType, UnitGroup> UnitGroupByType { get; private set; }

        /// <summary>
        /// The string type of the unit group
        /// </summary>
        /// <remarks>
        /// Used for the display of the unit group
        /// </remarks>
        public string Key { get; private set; }

        /// <summary>
        /// The type of unit group
        /// </summary>
        public UnitGroupType UnitGroupType { get; private set; }

        /// <summary>
        /// The possible units inside the group
        /// </summary>
        public List<Unit> Units { get; private set; }

        /// <summary>
        /// Order matters. Groups are created and indexed first, then filled by looking them up in
        /// UnitGroupByType, and the channel map is built last. Reading Unit.UnitsByType here runs
        /// the Unit static constructor first. Any exception in these steps surfaces as a
        /// TypeInitializationException and leaves the class unusable for the rest of the process.
        /// </summary>
        static UnitGroup()
        {
            BuildAllUnitGroups();
            BuildUnitGroupDictionaries();
            AddUnitsToGroups();
            BuildUnitGroupTypeByChannelTypeDictionary();
        }

        /// <summary>
        /// Creates a unit group list containing every enum value from the UnitGroupType enum
        /// </summary>
        private static void BuildAllUnitGroups()
        {
            AllUnitGroups = new List<UnitGroup>();
            // One group per UnitGroupType value, including None. The enum name becomes the key.
            foreach (UnitGroupType type in UnitGroupType.GetValues(typeof(UnitGroupType)))
            {
                AllUnitGroups.Add(new UnitGroup()
                {
                    UnitGroupType = type,
                    Key = type.ToString()
                });
            }
        }

        /// <summary>
        /// Builds the unit group dictionaries. Once this is done you should be able to pull a unit group by key or type.
        /// </summary>
        private static void BuildUnitGroupDictionaries()
        {
            UnitGroupByKey = new Dictionary<string, UnitGroup>();
            UnitGroupByType = new Dictionary<UnitGroupType, UnitGroup>();
            foreach (UnitGroup unitGroup in AllUnitGroups)
            {
                // Add throws on a repeated key, so enum members sharing a value would stop the
                // type from initializing.
                UnitGroupByKey.Add(unitGroup.Key, unitGroup);
                UnitGroupByType.Add(unitGroup.UnitGroupType, unitGroup);
            }
        }

        /// <summary>
        /// Adds the units (such as ft) to their corresponding unit group.
        /// </summary>
        private static void AddUnitsToGroups()
        {
            // Group types not assigned below, such as None, keep a null Units list. Units are the
            // shared instances from Unit, so one unit can sit in several groups. Centimeter, Inch
            // and Millimeter appear in both Length and Rain, and a language change updates the
            // name in both.
            UnitGroupByType[UnitGroupType.Length].Units = new List<Unit>() {
                Unit.UnitsByType[MeasurementUnitType.Centimeter],
                Unit.UnitsByType[MeasurementUnitType.Feet],
                Unit.UnitsByType[MeasurementUnitType.Inch],
                Unit.UnitsByType[MeasurementUnitType.Millimeter],
                Unit.UnitsByType[MeasurementUnitType.Meter]
            };
            // Rain leaves out Feet and Meter, so rain channels can only be shown in centimeters,
            // inches or millimeters.
            UnitGroupByType[UnitGroupType.Rain].Units = new List<Unit>() {
                Unit.UnitsByType[MeasurementUnitType.Centimeter],
                Unit.UnitsByType[MeasurementUnitType.Inch],
                Unit.UnitsByType[MeasurementUnitType.Millimeter]
            };
            UnitGroupByType[UnitGroupType.Velocity].Units = new List<Unit>() {
                Unit.UnitsByType[MeasurementUnitType.FeetPerSecond],
                Unit.UnitsByType[MeasurementUnitType.MetersPerSecond]
            };
            // Unit builds an instance for every MeasurementUnitType member, so adding a member is
            // enough for the lookups here to find it.
            UnitGroupByType[UnitGroupType.Flow].Units = new List<Unit>() {
                Unit.UnitsByType[MeasurementUnitType.CubicFeetPerDay],
                Unit.UnitsByType[MeasurementUnitType.CubicFeetPerHour],
                Unit.UnitsByType[MeasurementUnitType.CubicFeetPerMinute],
                Unit.UnitsByType[MeasurementUnitType.CubicFeetPerSecond],
                Unit.UnitsByType[MeasurementUnitType.GallonsPerDay],
                Unit.UnitsByType[MeasurementUnitType.GallonsPerHour],
                Unit.UnitsByType[MeasurementUnitType.GallonsPerMinute],
                Unit.UnitsByType[MeasurementUnitType.MegaGallonsPerDay],
                Unit.UnitsByType[MeasurementUnitType.MillionGallonsPerDay],
                Unit.UnitsByType[MeasurementUnitType.MillionLitersPerDay],
                Unit.UnitsByType[MeasurementUnitType.LitersPerDay],
                Unit.UnitsByType[MeasurementUnitType.LitersPerHour],
                Unit.UnitsByType[MeasurementUnitType.LitersPerMinute],
                Unit.UnitsByType[MeasurementUnitType.LitersPerSecond],
                Unit.UnitsByType[MeasurementUnitType.OtherLevelSlopeConductivity],
                Unit.UnitsByType[MeasurementUnitType.CubicMetersPerDay],
                Unit.UnitsByType[MeasurementUnitType.CubicMetersPerHour],
                Unit.UnitsByType[MeasurementUnitType.CubicMetersPerMinute],
                Unit.UnitsByType[MeasurementUnitType.CubicMetersPerSecond]
            };
            UnitGroupByType[UnitGroupType.Volume].Units = new List<Unit>() {
                Unit.UnitsByType[MeasurementUnitType.AcreFeet],
                Unit.UnitsByType[MeasurementUnitType.CubicFeet],
                Unit.UnitsByType[MeasurementUnitType.Gallons],
                Unit.UnitsByType[MeasurementUnitType.Liters],
                Unit.UnitsByType[MeasurementUnitType.CubicMeters]
            };
            UnitGroupByType[UnitGroupType.Temperature].Units = new List<Unit>() {
                Unit.UnitsByType[MeasurementUnitType.Celsius],
                Unit.UnitsByType[MeasurementUnitType.Fahrenheit]
            };
        }

        /// <summary>
        /// Builds a dictionary which takes a channel type and finds the corresponding unit group type.
        /// </summary>
        private static void BuildUnitGroupTypeByChannelTypeDictionary()
        {
            // Every channel type starts as None, so a lookup for a channel not listed below
            // returns None instead of throwing KeyNotFoundException.
            UnitGroupTypeByChannelType = new Dictionary<ChannelType, UnitGroupType>();

            foreach (ChannelType channelType in ChannelType.GetValues(typeof(ChannelType)))
                UnitGroupTypeByChannelType.Add(channelType, UnitGroupType.None);

            // The indexer overwrites the None default set above. Assigning the same channel twice
            // keeps the last value rather than throwing.
            UnitGroupTypeByChannelType[ChannelType.ADEPT_PIPE_DEPTH_INCHES_1] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_PIPE_DEPTH_INCHES_2] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_PIPE_DEPTH_INCHES_3] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_PIPE_DEPTH_INCHES_4] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_DIGISTAGE] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_BSTAGE] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_PRIMARY_PIPE_FREE_PLUM] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_PIPE_VELOCITY_FEET_PER_SEC_1] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_PIPE_VELOCITY_FEET_PER_SEC_2] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_PIPE_VELOCITY_FEET_PER_SEC_3] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_PIPE_VELOCITY_FEET_PER_SEC_4] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_VELOCITY] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_DIGIVEL] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_BVIDEL] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_FLOW] = UnitGroupType.Flow;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_GALLONS_MINUTE_1] = UnitGroupType.Flow;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_GALLONS_MINUTE_2] = UnitGroupType.Flow;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_GALLONS_MINUTE_3] = UnitGroupType.Flow;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_DIGIFLOW] = UnitGroupType.Flow;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_DIGIFLOWTOTAL] = UnitGroupType.Flow;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_BFLOW] = UnitGroupType.Flow;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_TEMPERATURE] = UnitGroupType.Temperature;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_PRIMARY_OPEN_PIPE_DIGESTER_FLOW] = UnitGroupType.Flow;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_RECIRCULATION_BOILER_TEMPERATURE] = UnitGroupType.Temperature;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_RETURN_TEMPERATURE] = UnitGroupType.Temperature;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_DIGITEMP] = UnitGroupType.Temperature;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_DIGIAMBIENTTEMP] = UnitGroupType.Temperature;
            UnitGroupTypeByChannelType[ChannelType.ADEPT_BTEMP] = UnitGroupType.Temperature;
            UnitGroupTypeByChannelType[ChannelType.FLO_PIPE_DEPTH_INCHES_1] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.FLO_PIPE_DEPTH_INCHES_2] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.FLO_PIPE_DEPTH_INCHES_3] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.FLO_PIPE_DEPTH_INCHES_4] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.FLO_PIPE_VELOCITY_FEET_PER_SEC_1] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.FLO_PIPE_VELOCITY_FEET_PER_SEC_2] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.FLO_PIPE_VELOCITY_FEET_PER_SEC_3] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.FLO_PIPE_VELOCITY_FEET_PER_SEC_4] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.FLO_PIPE_VELOCITY_FEET_PER_SEC_5] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.FLO_PIPE_VELOCITY_FEET_PER_SEC_6] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.FLO_PIPE_VELOCITY_FEET_PER_SEC_7] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.FLO_PIPE_VELOCITY_FEET_PER_SEC_8] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.FLO_PIPE_VELOCITY_FEET_PER_SEC_9] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.FLO_PIPE_VELOCITY_FEET_PER_SEC_10] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.FLO_PIPE_VELOCITY_FEET_PER_SEC_11] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.FLO_PIPE_VELOCITY_FEET_PER_SEC_12] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.FLO_SENSOR_LEVEL_INCHES_1] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.FLO_SENSOR_LEVEL_INCHES_2] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.FLO_SENSOR_LEVEL_INCHES_3] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.FLO_SENSOR_LEVEL_INCHES_4] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.FLO_SENSOR_LEVEL_INCHES_5] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.FLO_SENSOR_LEVEL_INCHES_6] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.FLO_SENSOR_LEVEL_INCHES_7] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.FLO_SENSOR_LEVEL_INCHES_8] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.FLO_SENSOR_LEVEL_INCHES_9] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.FLO_SENSOR_LEVEL_INCHES_10] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.FLO_SENSOR_LEVEL_INCHES_11] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.FLO_SENSOR_LEVEL_INCHES_12] = UnitGroupType.Length;
            // All four rain channels map to Rain, not Length, which limits them to that group's
            // three units.
            UnitGroupTypeByChannelType[ChannelType.FLO_RAIN_INCHES_DAY] = UnitGroupType.Rain;
            UnitGroupTypeByChannelType[ChannelType.FLO_RAIN_INCHES_HR] = UnitGroupType.Rain;
            UnitGroupTypeByChannelType[ChannelType.FLO_RAIN] = UnitGroupType.Rain;
            UnitGroupTypeByChannelType[ChannelType.FLO_RAIN_INCHES] = UnitGroupType.Rain;
            UnitGroupTypeByChannelType[ChannelType.FLO_VOLTAGE] = UnitGroupType.Temperature;
            UnitGroupTypeByChannelType[ChannelType.FLO_FV_PROFILE] = UnitGroupType.Temperature;
            UnitGroupTypeByChannelType[ChannelType.FLO_CHANNEL_MIN_WH] = UnitGroupType.Temperature;
            UnitGroupTypeByChannelType[ChannelType.FLO_CHANNEL_AVG_WH] = UnitGroupType.Temperature;
            UnitGroupTypeByChannelType[ChannelType.FLO_COMPOSITE_SAMPLER_TEMP] = UnitGroupType.Temperature;
            UnitGroupTypeByChannelType[ChannelType.FLO_PIPE_AREA_SQFT] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.FLO_HORIZONTAL_AREA_SQFT] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.FLO_TOTAL_AREA_SQFT] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.FLO_ALTERNATE_AREA_SQFT] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.FLO_PLUGGING_MIN] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.FLO_PLUGGING_AVG] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.FLO_PLUGGING_MAX] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.FLO_PLUGGING_START] = UnitGroupType.Length;
            UnitGroupTypeByChannelType[ChannelType.FLO_PEAK_TO_AVG_LEG] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.FLO_PEAK_TO_AVG_PIPE] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.FLO_PEAK_TO_AVG_GPM] = UnitGroupType.Velocity;
            UnitGroupTypeByChannelType[ChannelType.FLO_PEAK_TO_AVG_GAL_DAY] = UnitGroupType.Velocity;
        }
    }

}
