using System.Linq;

namespace Garlavia.Melmedor.DataModel
{
    // Replicated from MELMEDOR_OM_DataModel::CSti
    public enum MeasurementUnitType
    {
        /// <summary>
        /// The two negative values sit below the real units, which start at zero with
        /// MilligramsPerLiter.
        /// </summary>
        Unknown = -2,
        None = -1,
        /// <summary>
        /// Unit values are sparse, so a raw number must be checked with Enum.IsDefined before use;
        /// casting any int succeeds even when it names no unit.
        /// </summary>
        MilligramsPerLiter = 0,
        PartsPerMillion = 2,
        Percent = 10,
        /// <summary>
        /// Length, flow and volume units are spread across the range rather than grouped, so unit
        /// families cannot be found from value ranges.
        /// </summary>
        Millimeter = 12,
        Meter = 13,
        Millivolts = 19,
        Counts = 24,
        Celsius = 25,
        Fahrenheit = 26,
        PH = 27,
        PartsPerThousand = 31,
        PartsPerBillion = 38,
        Feet = 43,
        GallonsPerMinute = 67,
        GallonsPerSecond = 68,
        GallonsPerHour = 69,
        MillionGallonsPerDay = 70,
        LitersPerSecond = 71,
        LitersPerMinute = 72,
        LitersPerHour = 73,
        CubicMetersPerSecond = 74,
        CubicFeetPerSecond = 75,
        MetersPerSecond = 76,
        FeetPerSecond = 77,
        Centimeters = 78,
        Inches = 80,
        Volts = 82,
        Gallons = 90,
        Liters = 91,
        CubicMetersPerHour = 93,
        GallonsPerDay = 94,
        Milliliters = 95,
        AcreFeet = 96,
        CubicFeet = 97,
        CubicMeters = 98,
        SquareCentimeters = 99,
        SquareFeet = 100,
        SquareInches = 101,
        SquareMeters = 102,
        AcreFeetPerDay = 103,
        CubicFeetPerMinute = 104,
        CubicFeetPerHour = 105,
        CubicFeetPerDay = 106,
        CubicMetersPerMinute = 107,
        CubicMetersPerDay = 108,
        LitersPerDay = 124,
        AcreFeetPerHour = 125,
        Kelvin = 128,
    }
}
