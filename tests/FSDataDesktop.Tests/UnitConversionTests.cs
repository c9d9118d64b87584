/*
 * Checks DataConverter.Convert and the rule that picks a channel's display unit. Conversions
 * within each kind of unit are compared against SI sizes written out in Groups. Temperatures and
 * the pass-through for Unknown and None are checked with single values. The display-unit test
 * changes the shared UnitSettings and puts the option and the length unit back in finally.
 */
using System;
using System.Collections.Generic;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using Garlavia.Melmedor.Infrastructure.Data;
using Garlavia.Melmedor.Infrastructure.Units;
using Xunit;
using U = Garlavia.Melmedor.DataModel.MeasurementUnitType;

namespace FSDataDesktop.Tests
{
    /// <summary>Rule under every displayed value: unit conversion and the display unit of a channel.</summary>
    public class UnitConversionTests
    {
        // Each unit's size in SI (m, m3, m/s, m2, m3/s), from the unit definitions, not from the code.
        private static readonly Dictionary<U, double>[] Groups =
        {
            new Dictionary<U, double> { { U.Millimeter, 0.001 }, { U.Centimeters, 0.01 }, { U.Meter, 1 }, { U.Inches, 0.0254 }, { U.Feet, 0.3048 } },
            new Dictionary<U, double> { { U.Milliliters, 1e-6 }, { U.Liters, 1e-3 }, { U.CubicMeters, 1 }, { U.Gallons, 0.003785411784 }, { U.CubicFeet, 0.028316846592 }, { U.AcreFeet, 1233.48183754752 } },
            new Dictionary<U, double> { { U.MetersPerSecond, 1 }, { U.FeetPerSecond, 0.3048 } },
            new Dictionary<U, double> { { U.SquareCentimeters, 1e-4 }, { U.SquareMeters, 1 }, { U.SquareInches, 0.00064516 }, { U.SquareFeet, 0.09290304 } },
            new Dictionary<U, double>
            {
                { U.CubicMetersPerSecond, 1 }, { U.CubicMetersPerMinute, 1 / 60.0 }, { U.CubicMetersPerHour, 1 / 3600.0 }, { U.CubicMetersPerDay, 1 / 86400.0 },
                { U.LitersPerSecond, 1e-3 }, { U.LitersPerMinute, 1e-3 / 60 }, { U.LitersPerHour, 1e-3 / 3600 }, { U.LitersPerDay, 1e-3 / 86400 },
                { U.CubicFeetPerSecond, 0.028316846592 }, { U.CubicFeetPerMinute, 0.028316846592 / 60 }, { U.CubicFeetPerHour, 0.028316846592 / 3600 }, { U.CubicFeetPerDay, 0.028316846592 / 86400 },
                { U.GallonsPerSecond, 0.003785411784 }, { U.GallonsPerMinute, 0.003785411784 / 60 }, { U.GallonsPerHour, 0.003785411784 / 3600 }, { U.GallonsPerDay, 0.003785411784 / 86400 },
                { U.MillionGallonsPerDay, 3785.411784 / 86400 }, { U.AcreFeetPerDay, 1233.48183754752 / 86400 }, { U.AcreFeetPerHour, 1233.48183754752 / 3600 }
            }
        };

        [Fact]
        public void EveryPairOfUnitsOfAKindConvertsByTheirSizes()
        {
            // Mismatches are collected rather than asserted one by one, so a failing run lists
            // every wrong pair.
            var wrong = new List<string>();
            foreach (var group in Groups)
                foreach (var from in group)
                    foreach (var to in group)
                    {
                        // The expected value comes from the SI sizes, for example 3 ft to in = 3 ×
                        // 0.3048 / 0.0254 = 36. Every ordered pair is checked, including each unit
                        // to itself.
                        var expected = 3.0 * from.Value / to.Value;
                        var actual = DataConverter.Convert(3.0, from.Key, to.Key);
                        // The tolerance is relative, 0.2 % of the expected value. So 3 AF to mL
                        // (about 3.7e9) and 3 mL to AF (about 2.4e-9) are held to the same
                        // accuracy.
                        if (Math.Abs(actual - expected) > 0.002 * expected)
                            wrong.Add(string.Format("{0}->{1}: {2} not {3}", from.Key, to.Key, actual, expected));
                    }
            Assert.Empty(wrong);
        }

        [Fact]
        public void TemperaturesConvertWithTheirOffsetsAndOtherUnitsPassThrough()
        {
            // Celsius to Fahrenheit applies a scale and an offset: 100 × 9/5 + 32 = 212. −40 is
            // where the two scales meet.
            Assert.Equal(212, DataConverter.Convert(100, U.Celsius, U.Fahrenheit), 6);
            Assert.Equal(-40, DataConverter.Convert(-40, U.Fahrenheit, U.Celsius), 6);
            Assert.Equal(273.15, DataConverter.Convert(0, U.Celsius, U.Kelvin), 6);
            // 273.15 K is 0 °C, which is 32 °F, so Kelvin to Fahrenheit applies the offsets of
            // both steps.
            Assert.Equal(32, DataConverter.Convert(273.15, U.Kelvin, U.Fahrenheit), 6);
            // A conversion from Unknown or to None returns the value unchanged.
            Assert.Equal(7.5, DataConverter.Convert(7.5, U.Unknown, U.Feet));
            Assert.Equal(7.5, DataConverter.Convert(7.5, U.Feet, U.None));
        }

        [Fact]
        public void ChannelShowsThePreferredUnitOnlyUnderTheApplicationUnitsOption()
        {
            // This is the shared UnitSettings instance from the container, so its option and
            // length unit are saved first and restored in finally.
            var settings = Program.Get<UnitSettings>();
            var level = new NativeDataChannel(new Site(), NativeDataChannelType.AllNativeDataChannelTypes[ChannelType.FLO_SENSOR_LEVEL_INCHES_1]);
            var option = settings.DefaultLogChannelUnitOptionType;
            var length = settings.PreferredDisplayUnitsForLength;
            try
            {
                settings.PreferredDisplayUnitsForLength = Unit.UnitsByType[U.Millimeter];
                settings.DefaultLogChannelUnitOptionType = DefaultLogChannelUnitOptionType.ApplicationUnits;
                // Under ApplicationUnits the preferred length unit replaces the Feet passed in.
                // Under SiteProgrammingUnits the passed unit comes back.
                Assert.Equal(U.Millimeter, MeasurementUnitManager.GetDefaultDisplayUnitsForChannel(level, U.Feet));
                settings.DefaultLogChannelUnitOptionType = DefaultLogChannelUnitOptionType.SiteProgrammingUnits;
                Assert.Equal(U.Feet, MeasurementUnitManager.GetDefaultDisplayUnitsForChannel(level, U.Feet));
                // RoundOff keeps one decimal place for Celsius: 21.46 becomes 21.5.
                Assert.Equal(21.5, MeasurementUnitManager.RoundOff(21.46, U.Celsius));
            }
            finally
            {
                settings.DefaultLogChannelUnitOptionType = option;
                settings.PreferredDisplayUnitsForLength = length;
            }
        }
    }
}
