/*
 * Turns a MeasurementUnitType into display text by returning a fixed resource string for each
 * unit, as either a full name or a short name, and also provides a general helper that builds a
 * dictionary from any sequence. The two name methods list the same units in the same order. Any
 * unit missing from a switch, UnknownUnit included, comes back as an empty string. Nothing here
 * converts values between units; the methods only name them. SafeToDictionary has nothing to do
 * with the unit methods, and it accepts a null source and repeated keys where a standard
 * conversion would throw.
 */
using System;
using System.Collections.Generic;
using Garlavia.Melmedor.DataModel;
using Properties = Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.Infrastructure.ExtensionMethods
{
    /// <summary>
    /// Holds only static members, so nothing is cached between calls, and each lookup reads its
    /// resource property again.
    /// </summary>
    public static class MeasurementUnitTypeExtensions
    {
        /// <summary>The unit of a value whose unit is not known.</summary>
        public const MeasurementUnitType UnknownUnit = MeasurementUnitType.UnknownUnit;

        /// <summary>
        /// Gets the long form of a unit's name by branching on the enum value and returning the
        /// matching Resources property. There is no fallback to the enum's own identifier, so an
        /// unlisted member gives String.Empty, not text such as its member name.
        /// </summary>
        public static string GetFullName(this MeasurementUnitType e)
        {
            // A switch on enum constants matches by value, so reordering the cases changes
            // nothing, and the compiler rejects a second label for the same member.
            switch (e)
            {
                // Each key is Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_
                // followed by the unit and then FullName. The keys are properties of the generated
                // Resources class, so a renamed or removed resource entry stops the build instead
                // of failing at run time.
                case MeasurementUnitType.MilligramsPerLiter:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MilligramsPerLiterFullName;
                // The concentration ratios are spread out: PartsPerMillion is here, and
                // PartsPerThousand and PartsPerBillion come further down. Each has its own key, so
                // rewording one ratio's label leaves the others unchanged.
                case MeasurementUnitType.PartsPerMillion:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PartsPerMillionFullName;
                case MeasurementUnitType.Percent:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PercentFullName;
                // Millimeter and Meter are singular member names, while Centimeters and Inches
                // further down are plural. The resource keys copy each member's spelling, so look
                // up a key by the exact member name.
                case MeasurementUnitType.Millimeter:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillimeterFullName;
                case MeasurementUnitType.Meter:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MeterFullName;
                // Millivolts and Volts further down are separate members with separate keys;
                // neither label is built from the other.
                case MeasurementUnitType.Millivolts:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillivoltsFullName;
                case MeasurementUnitType.Counts:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CountsFullName;
                // Celsius and Fahrenheit sit together here, and Kelvin is the last case. All three
                // only select a label, so no temperature conversion happens on this path.
                case MeasurementUnitType.Celsius:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CelsiusFullName;
                case MeasurementUnitType.Fahrenheit:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_FahrenheitFullName;
                // The key spells this unit with a lowercase p, as pHFullName, unlike the enum
                // member PH, and it has to be written exactly that way to compile.
                case MeasurementUnitType.PH:
                    return Properties.Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_pHFullName;
                case MeasurementUnitType.PartsPerThousand:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PartsPerThousandFullName;
                case MeasurementUnitType.PartsPerBillion:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PartsPerBillionFullName;
                // Feet is the plain length. FeetPerSecond, CubicFeet and SquareFeet below are
                // distinct members, each with its own key.
                case MeasurementUnitType.Feet:
                    return Properties.Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_FeetFullName;
                // The first run of flow rates starts here: gallons per minute, second and hour,
                // then millions of gallons per day, then liters per second, minute and hour. The
                // per-day gallon and liter rates come much further down, so a search for one time
                // base has to cover the whole switch.
                case MeasurementUnitType.GallonsPerMinute:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerMinuteFullName;
                case MeasurementUnitType.GallonsPerSecond:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerSecondFullName;
                case MeasurementUnitType.GallonsPerHour:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerHourFullName;
                // MillionGallonsPerDay is a member of its own, not GallonsPerDay scaled by a
                // factor, and its label comes only from its own key.
                case MeasurementUnitType.MillionGallonsPerDay:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillionGallonsPerDayFullName;
                case MeasurementUnitType.LitersPerSecond:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerSecondFullName;
                case MeasurementUnitType.LitersPerMinute:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerMinuteFullName;
                case MeasurementUnitType.LitersPerHour:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerHourFullName;
                case MeasurementUnitType.CubicMetersPerSecond:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerSecondFullName;
                case MeasurementUnitType.CubicFeetPerSecond:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetPerSecondFullName;
                // MetersPerSecond and FeetPerSecond are speeds rather than flow rates, but they
                // are looked up the same way as every other unit.
                case MeasurementUnitType.MetersPerSecond:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MetersPerSecondFullName;
                case MeasurementUnitType.FeetPerSecond:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_FeetPerSecondFullName;
                case MeasurementUnitType.Centimeters:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CentimetersFullName;
                case MeasurementUnitType.Inches:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_InchesFullName;
                case MeasurementUnitType.Volts:
                    return Properties.Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_VoltsFullName;
                // The volume units start here with Gallons and Liters. After two rates come
                // Milliliters, AcreFeet, CubicFeet and CubicMeters.
                case MeasurementUnitType.Gallons:
                    return
                        Properties.Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsFullName;
                case MeasurementUnitType.Liters:
                    return Properties.Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersFullName;
                // CubicMetersPerHour and GallonsPerDay are flow rates placed between volume units.
                // Their position has no effect; only the case label decides the match.
                case MeasurementUnitType.CubicMetersPerHour:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerHourFullName;
                case MeasurementUnitType.GallonsPerDay:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerDayFullName;
                case MeasurementUnitType.Milliliters:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillilitersFullName;
                case MeasurementUnitType.AcreFeet:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_AcreFeetFullName;
                case MeasurementUnitType.CubicFeet:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetFullName;
                case MeasurementUnitType.CubicMeters:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersFullName;
                // The area units follow in one run: square centimeters, feet, inches and meters.
                case MeasurementUnitType.SquareCentimeters:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareCentimetersFullName;
                case MeasurementUnitType.SquareFeet:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareFeetFullName;
                case MeasurementUnitType.SquareInches:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareInchesFullName;
                case MeasurementUnitType.SquareMeters:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareMetersFullName;
                // A second run of flow rates starts here and goes on to AcreFeetPerHour, covering
                // acre-feet, cubic feet, cubic meters and liters over several time bases.
                case MeasurementUnitType.AcreFeetPerDay:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_AcreFeetPerDayFullName;
                case MeasurementUnitType.CubicFeetPerMinute:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetPerMinuteFullName;
                case MeasurementUnitType.CubicFeetPerHour:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetPerHourFullName;
                // The key read for this member is spelled CurbicFeetPerDayFullName rather than
                // after the member's own name. Renaming the entry in the resource file or this
                // reference breaks the build unless the other is changed to match.
                case MeasurementUnitType.CubicFeetPerDay:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CurbicFeetPerDayFullName;
                case MeasurementUnitType.CubicMetersPerMinute:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerMinuteFullName;
                case MeasurementUnitType.CubicMetersPerDay:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerDayFullName;
                case MeasurementUnitType.LitersPerDay:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerDayFullName;
                case MeasurementUnitType.AcreFeetPerHour:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_AcreFeetPerHourFullName;
                // Kelvin is the last named case. A unit added to the enum needs a case here and a
                // matching one in GetShortName, or it falls quietly to the empty-string default.
                case MeasurementUnitType.Kelvin:
                    return
                        Properties.Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_KelvinFullName;
                // UnknownUnit has no case, so it ends up here, as does any integer cast to
                // MeasurementUnitType that matches no listed member. The result is an empty
                // string, never null, so callers can concatenate it without a null check.
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Mirrors GetFullName but uses ShortName keys instead of FullName ones, listing the same
        /// members in the same order. If the two lists drift apart, a unit can have a full name but
        /// an empty short name, or the reverse.
        /// </summary>
        public static string GetShortName(this MeasurementUnitType e)
        {
            // Keeping the case order identical to GetFullName's switch lets the two be compared
            // line by line when a unit is added or removed.
            switch (e)
            {
                // The keys end in ShortName and otherwise use the same unit segment as the
                // full-name keys; for example, MilligramsPerLiterFullName pairs with
                // MilligramsPerLiterShortName.
                case MeasurementUnitType.MilligramsPerLiter:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MilligramsPerLiterShortName;
                case MeasurementUnitType.PartsPerMillion:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PartsPerMillionShortName;
                case MeasurementUnitType.Percent:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PercentShortName;
                case MeasurementUnitType.Millimeter:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillimeterShortName;
                case MeasurementUnitType.Meter:
                    return Properties.Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MeterShortName;
                case MeasurementUnitType.Millivolts:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillivoltsShortName;
                case MeasurementUnitType.Counts:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CountsShortName;
                case MeasurementUnitType.Celsius:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CelsiusShortName;
                case MeasurementUnitType.Fahrenheit:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_FahrenheitShortName;
                // This key uses the same lowercase pH spelling as the full-name key, here as
                // pHShortName.
                case MeasurementUnitType.PH:
                    return
                        Properties.Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_pHShortName;
                case MeasurementUnitType.PartsPerThousand:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PartsPerThousandShortName;
                case MeasurementUnitType.PartsPerBillion:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PartsPerBillionShortName;
                case MeasurementUnitType.Feet:
                    return Properties.Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_FeetShortName;
                // The flow rates fall into the same two separate runs as in GetFullName, so
                // editing one time base still means checking both runs.
                case MeasurementUnitType.GallonsPerMinute:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerMinuteShortName;
                case MeasurementUnitType.GallonsPerSecond:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerSecondShortName;
                case MeasurementUnitType.GallonsPerHour:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerHourShortName;
                // MillionGallonsPerDay has its own short key and is not a prefix added to the
                // gallons-per-day abbreviation, so each abbreviation is edited on its own.
                case MeasurementUnitType.MillionGallonsPerDay:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillionGallonsPerDayShortName;
                case MeasurementUnitType.LitersPerSecond:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerSecondShortName;
                case MeasurementUnitType.LitersPerMinute:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerMinuteShortName;
                case MeasurementUnitType.LitersPerHour:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerHourShortName;
                case MeasurementUnitType.CubicMetersPerSecond:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerSecondShortName;
                case MeasurementUnitType.CubicFeetPerSecond:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetPerSecondShortName;
                case MeasurementUnitType.MetersPerSecond:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MetersPerSecondShortName;
                case MeasurementUnitType.FeetPerSecond:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_FeetPerSecondShortName;
                case MeasurementUnitType.Centimeters:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CentimetersShortName;
                case MeasurementUnitType.Inches:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_InchesShortName;
                case MeasurementUnitType.Volts:
                    return
                        Properties.Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_VoltsShortName;
                case MeasurementUnitType.Gallons:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsShortName;
                case MeasurementUnitType.Liters:
                    return
                        Properties.Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersShortName;
                case MeasurementUnitType.CubicMetersPerHour:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerHourShortName;
                case MeasurementUnitType.GallonsPerDay:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerDayShortName;
                case MeasurementUnitType.Milliliters:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillilitersShortName;
                case MeasurementUnitType.AcreFeet:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_AcreFeetShortName;
                case MeasurementUnitType.CubicFeet:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetShortName;
                case MeasurementUnitType.CubicMeters:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersShortName;
                case MeasurementUnitType.SquareCentimeters:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareCentimetersShortName;
                case MeasurementUnitType.SquareFeet:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareFeetShortName;
                case MeasurementUnitType.SquareInches:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareInchesShortName;
                case MeasurementUnitType.SquareMeters:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareMetersShortName;
                case MeasurementUnitType.AcreFeetPerDay:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_AcreFeetPerDayShortName;
                case MeasurementUnitType.CubicFeetPerMinute:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetPerMinuteShortName;
                case MeasurementUnitType.CubicFeetPerHour:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetPerHourShortName;
                // As in GetFullName, this member reads a key spelled CurbicFeetPerDay, here as
                // CurbicFeetPerDayShortName.
                case MeasurementUnitType.CubicFeetPerDay:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CurbicFeetPerDayShortName;
                case MeasurementUnitType.CubicMetersPerMinute:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerMinuteShortName;
                case MeasurementUnitType.CubicMetersPerDay:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerDayShortName;
                case MeasurementUnitType.LitersPerDay:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerDayShortName;
                case MeasurementUnitType.AcreFeetPerHour:
                    return
                        Properties.
                            Resources.
                            Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_AcreFeetPerHourShortName;
                case MeasurementUnitType.Kelvin:
                    return
                        Properties.
                            Resources.Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_KelvinShortName;
                // UnknownUnit and any unmatched value end up here and get String.Empty, so
                // GetFullName and GetShortName agree that an unknown unit has no label.
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        ///     Converts the source to dictionary via the provided delegates and comparer.
        /// </summary>
        /// <typeparam name="TSource">The type of the source.</typeparam>
        /// <typeparam name="TKey">The type of the key.</typeparam>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="source">The source.</param>
        /// <param name="keySelector">The key selector.</param>
        /// <param name="elementSelector">The element selector.</param>
        /// <param name="comparer">The comparer.</param>
        public static IDictionary<TKey, TElement> SafeToDictionary<TSource, TKey, TElement>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, IEqualityComparer<TKey> comparer = null)
        {
            // The comparer goes straight to the Dictionary constructor. A null comparer, which is
            // the default, means the key type's default equality comparer is used, so string keys
            // are compared case-sensitively unless a comparer such as
            // StringComparer.OrdinalIgnoreCase is passed.
            var result = new Dictionary<TKey, TElement>(comparer);
            // A null source returns this empty dictionary, still carrying the comparer, instead of
            // throwing. The selectors are never invoked in that case or for an empty source, so a
            // null selector goes unnoticed there.
            if (source == null)
            {
                return result;
            }

            // The source is enumerated once, so a lazy query runs a single time. An exception
            // thrown by the sequence or by a selector propagates, and the partly filled dictionary
            // is lost.
            foreach (var item in source)
            {
                // Assigning through the indexer instead of calling Add lets a later item replace
                // an earlier one with an equal key. For example, items ("a",1) and ("a",2) with
                // selectors x => x.Item1 and x => x.Item2 end as {"a": 2}. A null key still throws
                // ArgumentNullException from the indexer. For each item, the key selector runs
                // before the element selector.
                result[keySelector(item)] = elementSelector(item);
            }

            // A new Dictionary is built on every call, so adding or removing its entries does not
            // change the source sequence.
            return result;
        }
    }
}
