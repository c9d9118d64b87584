// Replaces the unit catalogue and conversion of the maker's instrument library MELMEDORModbus
// (Modbus.Garlavia.FS950.Units, FS950DataParamTypes and the ChannelType helpers), which is not
// available. Conversions are real: each unit has a quantity and a factor to that quantity's reference unit
// (ft, ft/s, cfs, cf, degrees F, psi); a parameter's base unit, which it is logged in, is GetBaseUnit's.
namespace Modbus.Garlavia.FS950.Units
{
    using System.Collections.Generic;
    using Modbus.Garlavia.FS950.Enumerations;

    /// <summary>What a unit measures.</summary>
    internal enum Quantity
    {
        None,
        Length,
        Velocity,
        Flow,
        Volume,
        Temperature,
        Pressure,
    }

    /// <summary>One unit: its quantity, its factor to the quantity's reference unit and its display precision.</summary>
    public class Unit
    {
        private static readonly Dictionary<UnitType, Unit> units = new Dictionary<UnitType, Unit>();

        static Unit()
        {
            Add(UnitType.Ft, Quantity.Length, 1, 3);
            Add(UnitType.In, Quantity.Length, 1 / 12.0, 2);
            Add(UnitType.M, Quantity.Length, 3.280839895, 3);
            Add(UnitType.Mm, Quantity.Length, 0.003280839895, 1);
            Add(UnitType.Fps, Quantity.Velocity, 1, 2);
            Add(UnitType.Mps, Quantity.Velocity, 3.280839895, 3);
            Add(UnitType.Cfs, Quantity.Flow, 1, 3);
            Add(UnitType.Cfh, Quantity.Flow, 1 / 3600.0, 1);
            Add(UnitType.Gps, Quantity.Flow, 0.133680556, 2);
            Add(UnitType.Gpm, Quantity.Flow, 0.133680556 / 60, 1);
            Add(UnitType.Gph, Quantity.Flow, 0.133680556 / 3600, 0);
            Add(UnitType.Mgd, Quantity.Flow, 1.547228669, 4);
            Add(UnitType.Mgh, Quantity.Flow, 1.547228669 * 24, 4);
            Add(UnitType.Mld, Quantity.Flow, 0.408734569, 4);
            Add(UnitType.Lps, Quantity.Flow, 0.035314667, 2);
            Add(UnitType.CubicMetersPerSecond, Quantity.Flow, 35.31466672, 4);
            Add(UnitType.Cf2, Quantity.Volume, 1, 1);
            Add(UnitType.scf, Quantity.Volume, 1, 1);
            Add(UnitType.Gal, Quantity.Volume, 0.133680556, 1);
            Add(UnitType.USGallons, Quantity.Volume, 0.133680556, 1);
            Add(UnitType.M3, Quantity.Volume, 35.31466672, 2);
            Add(UnitType.Degf, Quantity.Temperature, 1, 1);
            Add(UnitType.Degc, Quantity.Temperature, 1.8, 1);
            Add(UnitType.AbsPressPsi, Quantity.Pressure, 1, 2);
            Add(UnitType.Kpa, Quantity.Pressure, 0.145037738, 1);
            Add(UnitType.Mpa, Quantity.Pressure, 145.037738, 4);
            Add(UnitType.MmHg, Quantity.Pressure, 0.019336775, 0);
            Add(UnitType.MmH2O, Quantity.Pressure, 0.001422334, 0);
        }

        private Unit(UnitType type, Quantity quantity, double factor, int decimalPlaces)
        {
            this.Type = type;
            this.Quantity = quantity;
            this.Factor = factor;
            this.DecimalPlaces = decimalPlaces;
        }

        /// <summary>Every unit by its type; a type with no quantity converts to itself with two decimals.</summary>
        public static IDictionary<UnitType, Unit> UnitsByType
        {
            get { return units; }
        }

        internal UnitType Type { get; private set; }
        internal Quantity Quantity { get; private set; }
        internal double Factor { get; private set; }
        public int DecimalPlaces { get; private set; }

        internal static Unit Get(UnitType type)
        {
            Unit unit;
            if (!units.TryGetValue(type, out unit))
            {
                unit = new Unit(type, Quantity.None, 1, 2);
                units[type] = unit;
            }

            return unit;
        }

        private static void Add(UnitType type, Quantity quantity, double factor, int decimalPlaces)
        {
            units[type] = new Unit(type, quantity, factor, decimalPlaces);
        }
    }

    public static class UnitConverter
    {
        /// <summary>Converts a value between two units of one quantity; other pairs return the value unchanged.</summary>
        public static float Convert(float value, UnitType from, UnitType to)
        {
            Unit source = Unit.Get(from);
            Unit target = Unit.Get(to);
            if (from == to || source.Quantity != target.Quantity || source.Quantity == Quantity.None)
            {
                return value;
            }

            if (source.Quantity == Quantity.Temperature)
            {
                double fahrenheit = from == UnitType.Degc ? value * 1.8 + 32 : value;
                return (float)(to == UnitType.Degc ? (fahrenheit - 32) / 1.8 : fahrenheit);
            }

            return (float)(value * source.Factor / target.Factor);
        }
    }
}

namespace Modbus.Garlavia.FS950
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Modbus.Garlavia.FS950.Enumerations;
    using Modbus.Garlavia.FS950.Units;

    /// <summary>The units each logged parameter can be shown in.</summary>
    public static class FS950DataParamTypes
    {
        /// <summary>The names of each parameter value, read once: the simulator asks for them at every reading.</summary>
        private static readonly ILookup<ChannelType, string> ChannelTypeNames =
            Enum.GetNames(typeof(ChannelType)).ToLookup(n => (ChannelType)Enum.Parse(typeof(ChannelType), n));

        public static List<UnitType> FlowVolumeUnitList
        {
            get { return UnitsOf(Quantity.Volume); }
        }

        /// <summary>The unit a parameter is logged and read in: the data model's base unit of its channel.</summary>
        public static UnitType GetBaseUnit(ChannelType channelType)
        {
            switch (QuantityOf(channelType))
            {
                case Quantity.Length: return UnitType.In;
                case Quantity.Velocity: return UnitType.Fps;
                case Quantity.Flow: return UnitType.Gpm;
                case Quantity.Volume: return UnitType.Cf2;
                case Quantity.Temperature: return UnitType.Degc;
                default: return NamesOf(channelType).Any(n => n.StartsWith("pH") || n.StartsWith("PH")) ? UnitType.pH : UnitType.None;
            }
        }

        public static List<UnitType> GetUnitList(ChannelType channelType)
        {
            Quantity quantity = QuantityOf(channelType);
            return quantity == Quantity.None ? new List<UnitType> { GetBaseUnit(channelType) } : UnitsOf(quantity);
        }

        /// <summary>The quantity a parameter measures, from the first of its names that tells one.</summary>
        internal static Quantity QuantityOf(ChannelType channelType)
        {
            return NamesOf(channelType).Select(QuantityOf).FirstOrDefault(q => q != Quantity.None);
        }

        /// <summary>Every name of a parameter: an aliased value has several, and ToString gives any one.</summary>
        internal static IEnumerable<string> NamesOf(ChannelType channelType)
        {
            return ChannelTypeNames[channelType];
        }

        private static Quantity QuantityOf(string channelName)
        {
            string name = channelName.ToLowerInvariant();
            if (name.Contains("direction") || name.Contains("count") || name.Contains("bins") || name.Contains("gain") ||
                name.Contains("signal") || name.Contains("nos") || name.Contains("pmr") || name.Contains("indicator"))
            {
                return Quantity.None;
            }

            if (name.Contains("volume") || name.Contains("total"))
            {
                return Quantity.Volume;
            }

            if (name.Contains("flow") || name.Contains("flume"))
            {
                return Quantity.Flow;
            }

            if (name.Contains("velocity"))
            {
                return Quantity.Velocity;
            }

            if (name.Contains("temperature"))
            {
                return Quantity.Temperature;
            }

            if (name.Contains("level") || name.Contains("distance") || name.Contains("depth") || name.Contains("head") ||
                name.Contains("rain") || name.Contains("surge") || name.Contains("tank"))
            {
                return Quantity.Length;
            }

            return Quantity.None;
        }

        private static List<UnitType> UnitsOf(Quantity quantity)
        {
            return Unit.UnitsByType.Values.Where(u => u.Quantity == quantity).Select(u => u.Type).Distinct().ToList();
        }
    }
}

namespace Modbus.Garlavia.FS950.ExtensionMethods
{
    using System.Collections.Generic;
    using Modbus.Garlavia.FS950.Enumerations;

    public static class ChannelTypeExtensions
    {
        public static UnitType GetBaseUnit(this ChannelType channelType)
        {
            return FS950DataParamTypes.GetBaseUnit(channelType);
        }

        public static List<UnitType> GetUnitList(this ChannelType channelType)
        {
            return FS950DataParamTypes.GetUnitList(channelType);
        }
    }
}
