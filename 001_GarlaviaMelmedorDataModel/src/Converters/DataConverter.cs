/*
 * Converts a reading from one unit to another within a family: length, temperature, volume,
 * velocity, area or flow rate. Convert first returns the value untouched for equal, Unknown or
 * None units, and rewrites million litres per day as litres per day. It then hands the value to a
 * private helper chosen by the source unit alone. Each helper declares its own constants and
 * switches on source, then target. Length, volume, area and flow multiply through a pivot unit:
 * feet, cubic feet, square feet or cubic feet per second. A pair a helper doesn't list returns 0,
 * while a source no helper takes returns the input unchanged.
 */
using System;
using System.Linq;

namespace Garlavia.Melmedor.DataModel.Converters
{
    /// <summary>
    /// Holds no fields: every method is static and reads only its three arguments and method-local
    /// constants. A result therefore depends on the arguments alone, and calls need no setup or
    /// order. Doubles pass through without range checks, so NaN or infinity in data comes back
    /// multiplied or offset like any other value, or untouched on the early-return paths.
    /// </summary>
    public static class DataConverter
    {
        /// <summary>
        /// Performs a conversion of <paramref name="data"/> to the units specified by <paramref name="newUnit"/> given
        /// <paramref name="curUnit"/>.  If any parameters are not valid for conversion, <paramref name="data"/> is returned directly.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="curUnit"></param>
        /// <param name="newUnit"></param>
        /// <returns></returns>
        public static double Convert(double data, MeasurementUnitType curUnit, MeasurementUnitType newUnit)
        {
            //if there is an error with the conversion, simply return the data
            if (curUnit == newUnit || curUnit == MeasurementUnitType.Unknown || 
                newUnit == MeasurementUnitType.Unknown || curUnit == MeasurementUnitType.None || newUnit == MeasurementUnitType.None)
            {
                // Equal units, or Unknown or None on either side, return data untouched: 5.0 from
                // Meter to Meter, or from Unknown to Feet, stays 5.0. Because this test runs
                // first, no helper ever receives Unknown or None. The MillionLitersPerDay rewrite
                // below also never sees two equal units, since MillionLitersPerDay to itself has
                // already returned here.
                return data;
            }

            // Million litres per day has no factors of its own and converts through litres per day.
            if (curUnit == MeasurementUnitType.MillionLitersPerDay)
                return Convert(data * 1e6, MeasurementUnitType.LitersPerDay, newUnit);
            // The source branch just above multiplies before recursing: 2 MLD becomes 2,000,000
            // L/d, and ConvertFlow gives 2,000,000 × 4.0874607e-7 ≈ 0.8175 cfs. This target branch
            // divides afterwards: 0.8175 cfs × 2446506.72 ≈ 2,000,000 L/d, then ÷ 1e6 ≈ 2.0 MLD.
            // Each path recurses once, because LitersPerDay is not rewritten again. A non-flow
            // partner such as Meter reaches a helper that yields 0, and 0 stays 0 whether or not
            // it is divided.
            if (newUnit == MeasurementUnitType.MillionLitersPerDay)
                return Convert(data, curUnit, MeasurementUnitType.LitersPerDay) / 1e6;

            //convert the data and return the value
            switch (curUnit)
            {
                // Dispatch inspects only curUnit; newUnit is never checked against the family
                // here. Meter to Celsius therefore goes to ConvertDistance, finds no Celsius case
                // there and comes back as 0. These five length cases are the same five units that
                // ConvertDistance's outer switch handles.
                case MeasurementUnitType.Millimeter:
                case MeasurementUnitType.Meter:
                case MeasurementUnitType.Feet:
                case MeasurementUnitType.Centimeters:
                case MeasurementUnitType.Inches:
                    return ConvertDistance(data, curUnit, newUnit);
                // Temperature scales carry offsets as well as scale factors, so this helper uses
                // add and subtract steps instead of the multiply-only pivot chains the other
                // families share.
                case MeasurementUnitType.Celsius:
                case MeasurementUnitType.Fahrenheit:
                case MeasurementUnitType.Kelvin:
                    return ConvertTemperature(data, curUnit, newUnit);
                // All six volume units share one helper, which routes every pair through cubic
                // feet.
                case MeasurementUnitType.Gallons:
                case MeasurementUnitType.Liters:
                case MeasurementUnitType.Milliliters:
                case MeasurementUnitType.AcreFeet:
                case MeasurementUnitType.CubicFeet:
                case MeasurementUnitType.CubicMeters:
                    return ConvertVolume(data, curUnit, newUnit);
                // Only two velocity units exist, and each converts straight to the other with a
                // single factor.
                case MeasurementUnitType.MetersPerSecond:
                case MeasurementUnitType.FeetPerSecond:
                    return ConvertVelocity(data, curUnit, newUnit);
                // Four area units share one helper that routes every pair through square feet.
                case MeasurementUnitType.SquareCentimeters:
                case MeasurementUnitType.SquareFeet:
                case MeasurementUnitType.SquareInches:
                case MeasurementUnitType.SquareMeters:
                    return ConvertArea(data, curUnit, newUnit);
                // Nineteen flow units share ConvertFlow, which pivots on cubic feet per second.
                // MillionLitersPerDay is not among them: it never reaches this switch, because the
                // rewrite above has already replaced it with LitersPerDay on whichever side it
                // appeared.
                case MeasurementUnitType.GallonsPerMinute:
                case MeasurementUnitType.GallonsPerSecond:
                case MeasurementUnitType.GallonsPerHour:
                case MeasurementUnitType.MillionGallonsPerDay:
                case MeasurementUnitType.LitersPerSecond:
                case MeasurementUnitType.LitersPerMinute:
                case MeasurementUnitType.LitersPerHour:
                case MeasurementUnitType.CubicMetersPerSecond:
                case MeasurementUnitType.CubicFeetPerSecond:
                case MeasurementUnitType.CubicMetersPerHour:
                case MeasurementUnitType.GallonsPerDay:
                case MeasurementUnitType.AcreFeetPerDay:
                case MeasurementUnitType.CubicFeetPerMinute:
                case MeasurementUnitType.CubicFeetPerHour:
                case MeasurementUnitType.CubicFeetPerDay:
                case MeasurementUnitType.CubicMetersPerMinute:
                case MeasurementUnitType.CubicMetersPerDay:
                case MeasurementUnitType.LitersPerDay:
                case MeasurementUnitType.AcreFeetPerHour:
                    return ConvertFlow(data, curUnit, newUnit);
            }

            // Reached only by a curUnit that matches none of the cases above and is not
            // MillionLitersPerDay. A listed curUnit with a target its helper doesn't know gets 0
            // from that helper instead, so the two ways of missing give different results.
            return data; //no matching types so just return the data
        }

        /// <summary>
        /// Performs a conversion of the value provided from one unit to another
        /// </summary>
        /// <param name="data">The value to convert</param>
        /// <param name="curUnit">The original MeasurementUnitType of the provided data</param>
        /// <param name="newUnit">The new MeasurementUnitType</param>
        /// <returns>The value of the conversion</returns>
        private static double ConvertVolume(double data, MeasurementUnitType curUnit, MeasurementUnitType newUnit)
        {
            // Repeats Convert's equality rule, so identical units skip the factors and come back
            // exact. Because of it, no inner switch lists its own source unit; the Liters block,
            // for instance, has no Liters case.
            if (curUnit == newUnit)
                return data;

            //Volume Conversions
            #region Volume Conversions

            const double cfToGalFactor = 7.48052;
            // Every constant in this method converts either into cubic feet or out of it, so any
            // pair takes at most two multiplications. mlToCF is lToCF divided by 1000: 1000 mL ×
            // 0.0000353147 ≈ 0.0353 ft³, the same result as 1 L.
            const double mlToCF = .00003531466621266132;
            const double lToCF = .03531466621266132;
            // Cubic metres per cubic foot: 35.31466 ft³ × 0.02831685 ≈ 1.0 m³. ConvertFlow
            // declares its own, shorter cfToM3, so editing this value changes volume results only,
            // not flow results.
            const double cfToM3 = 0.02831685;
            // Acre-feet per cubic foot. It is the near-reciprocal of the 43560.002 literal in the
            // AcreFeet block, so 1 AF → 43560 ft³ → × 0.00002295684 comes back as about 1 AF.
            const double cfToAf = 0.00002295684;
            // Litres per cubic foot. cfToMl below is exactly this value × 1000, so keep the two in
            // step, or mL and L results drift apart.
            const double cfToL = 28.316847;
            const double cfToMl = 28316.847;
            // Cubic feet per gallon, the inverse of cfToGalFactor: 0.1336805 × 7.48052 ≈ 1.0. A
            // gallon sent to cubic feet and back therefore stays about one gallon.
            const double gToCf = 0.1336805462721843;

            // Each case is data × (source → cubic feet) × (cubic feet → target). The CubicFeet
            // block applies only the second factor. The AcreFeet and CubicMeters blocks write
            // their first factor as an inline literal rather than a named constant.
            switch (curUnit)
            {
                // Example: 1000 mL → gallons is 1000 × 0.0000353147 × 7.48052 ≈ 0.2642 gal, and
                // 1000 mL → litres is 1000 × 0.0000353147 × 28.316847 ≈ 1.0 L.
                case MeasurementUnitType.Milliliters:
                    switch (newUnit)
                    {
                        // Two small factors multiply here, so the result is tiny: 1,000,000 mL ×
                        // 0.0000353147 × 0.00002295684 ≈ 0.00081 AF.
                        case MeasurementUnitType.AcreFeet:
                            return data * mlToCF * cfToAf;
                        case MeasurementUnitType.CubicFeet:
                            return data * mlToCF;
                        case MeasurementUnitType.Gallons:
                            return data * mlToCF * cfToGalFactor;
                        case MeasurementUnitType.Liters:
                            return data * mlToCF * cfToL;
                        case MeasurementUnitType.CubicMeters:
                            return data * mlToCF * cfToM3;
                    }
                    // A target not listed in this block, such as a flow or length unit, leaves the
                    // inner switch here and ends at the return 0 at the bottom of the method; the
                    // other blocks' breaks work the same way.
                    break;
                // 43560.002 cubic feet per acre-foot is the first step for every target: 1 AF →
                // 43560 ft³ × 0.02831685 ≈ 1233.5 m³, or × 7.48052 ≈ 325,851 gal.
                case MeasurementUnitType.AcreFeet:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.Milliliters:
                            return data * 43560.00216057611 * cfToMl;
                        case MeasurementUnitType.CubicFeet:
                            return data * (43560.00216057611);
                        case MeasurementUnitType.Gallons:
                            return data * 43560.00216057611 * cfToGalFactor;
                        case MeasurementUnitType.Liters:
                            return data * 43560.00216057611 * cfToL;
                        case MeasurementUnitType.CubicMeters:
                            return data * 43560.00216057611 * cfToM3;
                    }
                    break;
                // Cubic feet is the pivot, so each target is a single multiplication: 10 ft³ →
                // 74.8 gal, 283.17 L or 0.2832 m³.
                case MeasurementUnitType.CubicFeet:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.Milliliters:
                            return data * cfToMl;
                        case MeasurementUnitType.AcreFeet:
                            return data * cfToAf;
                        case MeasurementUnitType.Gallons:
                            return data * cfToGalFactor;
                        case MeasurementUnitType.Liters:
                            return data * cfToL;
                        case MeasurementUnitType.CubicMeters:
                            return data * cfToM3;
                    }
                    break;
                // Example: 10 gal × 0.1336805 = 1.3368 ft³, then × 28.316847 ≈ 37.854 L, or ×
                // 0.02831685 ≈ 0.03785 m³.
                case MeasurementUnitType.Gallons:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.Milliliters:
                            return data * gToCf * cfToMl;
                        case MeasurementUnitType.AcreFeet:
                            return data * gToCf * cfToAf;
                        case MeasurementUnitType.CubicFeet:
                            return data * gToCf;
                        case MeasurementUnitType.Liters:
                            return data * gToCf * cfToL;
                        case MeasurementUnitType.CubicMeters:
                            return data * gToCf * cfToM3;
                    }
                    break;
                // Example: 1 L × 0.0353147 × 28316.847 ≈ 1000 mL, and 1 L × 0.0353147 × 7.48052 ≈
                // 0.2642 gal.
                case MeasurementUnitType.Liters:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.Milliliters:
                            return data * lToCF * cfToMl;
                        case MeasurementUnitType.AcreFeet:
                            return data * lToCF * cfToAf;
                        case MeasurementUnitType.CubicFeet:
                            return data * lToCF;
                        case MeasurementUnitType.Gallons:
                            return data * lToCF * cfToGalFactor;
                        case MeasurementUnitType.CubicMeters:
                            return data * lToCF * cfToM3;
                    }
                    break;
                // 35.31466 ft³ per cubic metre is the inline first step: 1 m³ → 35.31466 × 7.48052
                // ≈ 264.17 gal, or × 28.316847 ≈ 1000 L.
                case MeasurementUnitType.CubicMeters:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.Milliliters:
                            return data * 35.31466247128476 * cfToMl;
                        case MeasurementUnitType.AcreFeet:
                            return data * 35.31466247128476 * cfToAf;
                        case MeasurementUnitType.CubicFeet:
                            return data * (35.31466247128476);
                        case MeasurementUnitType.Gallons:
                            return data * 35.31466247128476 * cfToGalFactor;
                        case MeasurementUnitType.Liters:
                            return data * 35.31466247128476 * cfToL;
                    }
                    break;
            }
            #endregion Volume Conversions

            // Reached when the source is a volume unit but the target is not one of the other
            // five, e.g. Liters to LitersPerSecond, which returns 0 instead of data.
            return 0;
        }

        /// <summary>
        /// Performs a conversion of the value provided from one unit to another
        /// </summary>
        /// <param name="data">The value to convert</param>
        /// <param name="curUnit">The original MeasurementUnitType of the provided data</param>
        /// <param name="newUnit">The new MeasurementUnitType</param>
        /// <returns>The value of the conversion</returns>
        private static double ConvertDistance(double data, MeasurementUnitType curUnit, MeasurementUnitType newUnit)
        {
            // Same equality rule as the other helpers, so no block below lists its own unit; Feet
            // to Feet never multiplies by anything.
            if (curUnit == newUnit)
                return data;

            //Distance Conversions
            #region Distance Conversions

            switch (curUnit)
            {
                // Millimetres go through feet at 0.0032808 ft/mm and then out: 25.4 mm × 0.0032808
                // ≈ 0.08333 ft, × 12 = 1.0 in. Likewise 1000 mm × 0.0032808 × 0.3048 ≈ 1.0 m.
                case MeasurementUnitType.Millimeter:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.Meter:
                            return data * 0.0032808398950131233 * 0.3048;
                        case MeasurementUnitType.Inches:
                            return data * 0.0032808398950131233 * 12;
                        case MeasurementUnitType.Centimeters:
                            return data * .0032808398950131233 * 30.48;
                        case MeasurementUnitType.Feet:
                            return data * 0.0032808398950131233;
                    }
                    break;
                // Metres convert to feet at 3.28084 first: 1 m × 3.28084 × 304.8 ≈ 1000 mm, × 12 ≈
                // 39.37 in, or × 30.48 ≈ 100 cm.
                case MeasurementUnitType.Meter:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.Millimeter:
                            return data * 3.280839895013123 * 304.8;
                        case MeasurementUnitType.Inches:
                            return data * 3.280839895013123 * 12d;
                        case MeasurementUnitType.Centimeters:
                            return data * 3.280839895013123 * 30.48;
                        case MeasurementUnitType.Feet:
                            return data * 3.280839895013123;
                    }
                    break;
                // 0.083333 is one twelfth, the feet in an inch: 12 in → 1 ft → × 0.3048 = 0.3048
                // m, or × 304.8 = 304.8 mm.
                case MeasurementUnitType.Inches:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.Millimeter:
                            return data * 0.08333333333333333 * 304.8;
                        case MeasurementUnitType.Centimeters:
                            return data * 0.08333333333333333 * 30.48;
                        case MeasurementUnitType.Feet:
                            return data * 0.08333333333333333;
                        case MeasurementUnitType.Meter:
                            return data * 0.08333333333333333 * 0.3048;
                    }
                    break;
                // Centimetres use 0.0328084 ft/cm, ten times the millimetre factor: 100 cm →
                // 3.28084 ft → × 0.3048 ≈ 1.0 m, or × 12 ≈ 39.37 in.
                case MeasurementUnitType.Centimeters:
                    switch(newUnit)
                    {
                        case MeasurementUnitType.Millimeter:
                            return data * 0.03280839895013123 * 304.8;
                        case MeasurementUnitType.Inches:
                            return data * 0.03280839895013123 * 12d;
                        case MeasurementUnitType.Feet:
                            return data * 0.03280839895013123;
                        case MeasurementUnitType.Meter:
                            return data * 0.03280839895013123 * 0.3048;
                       
                    }
                    break;
                // Feet is the pivot. These four multipliers (304.8, 12, 30.48, 0.3048) are the
                // second step that every other block in this method repeats inline, so a change to
                // one value must be mirrored in each block that uses it.
                case MeasurementUnitType.Feet:
                    switch(newUnit)
                    {
                        case MeasurementUnitType.Millimeter:
                            return data * 304.8;
                        case MeasurementUnitType.Inches:
                            return data * 12d;
                        case MeasurementUnitType.Centimeters:
                            return data * 30.48;
                        case MeasurementUnitType.Meter:
                            return data * 0.3048;
                    }
                    break;
            }

            #endregion Distance Conversions

            // Reached for a length source with a non-length target, e.g. Feet to SquareFeet or
            // Meter to Celsius, which returns 0.
            return 0;
        }

        /// <summary>
        /// Converts between nineteen flow units by way of cubic feet per second: the source's
        /// to-cfs factor, then cfs's to-target factor. Each of the nineteen source blocks lists the
        /// other eighteen flow units, so every in-family pair has a case. A target outside the
        /// family returns 0.
        /// </summary>
        private static double ConvertFlow(double data, MeasurementUnitType curUnit, MeasurementUnitType newUnit)
        {
            // Equal flow units return untouched, which is also why each block below omits its own
            // source unit.
            if (curUnit == newUnit)
                return data;

            // The AcreFeetPerDay-to-cfs factor, equal to 1 ÷ cfsToAfd (1 ÷ 1.984 = 0.5040323).
            // Because the two are exact reciprocals, 1 AFD → cfs → AFD returns 1.
            const double awuDay = 0.5040322580645161;
            // From here through afhFactor are the cfs-to-target multipliers, the second step of
            // every path. This cfToM3 (0.028316) is shorter than ConvertVolume's constant of the
            // same name, and only this one affects flow results.
            const double cfToM3 = 0.028316;
            // Gallons per cubic foot also serves as gallons per second per cfs, since both sides
            // share the same time unit. cfToLFactor below is the cfs-to-L/s factor for the same
            // reason.
            const double cfToGalFactor = 7.4805195;
            const double cfToLFactor = 28.31605;
            // 1 cfs = 0.64632 MGD; mgdToCfs further down is its reciprocal, about 1.54722.
            const double mgdFactor = 0.64632;
            const double cfsToAfd = 1.984;
            // gphFactor is gpmFactor × 60 (448.83117 × 60 = 26929.87). The litre factors chain the
            // same way: 28.31605 × 60 = 1698.963 L/min, × 60 = 101937.78 L/h, × 24 = 2446506.72
            // L/d.
            const double gpmFactor = 448.83117;
            const double gphFactor = 26929.87;
            const double lpmFactor = 1698.963;
            const double lphFactor = 101937.78;
            const double lpdFactor = 2446506.72;
            // afhFactor is cfsToAfd ÷ 24 (1.984 ÷ 24 ≈ 0.082666), so 1 cfs gives about 0.0827 AFH.
            const double afhFactor = 0.082666;

            // From here to afhToCfs are the source-to-cfs factors. Each is the reciprocal of a
            // target factor above or of an inline literal: cmsToCfs = 1 ÷ 0.028316, cmmToCfs = 1 ÷
            // 1.699, cmhToCfs = 1 ÷ 101.9375. Keeping every pair reciprocal is what lets A → B → A
            // return the input, so a change to one side needs the matching change on the other.
            const double cmsToCfs = 35.31572255968357;
            const double cmmToCfs = 0.5885815185403178;
            const double cmhToCfs = 0.009809932556713672;
            // gpdToCfs = 1 ÷ 646316.883, the inline literal that every block uses as its
            // cfs-to-GPD step; cmdToCfs below is likewise 1 ÷ 2446.5.
            const double gpdToCfs = 1.547228652543183e-06;
            const double cmdToCfs = 0.0004087471898630697;
            // gpsToCfs, gpmToCfs and gphToCfs invert cfToGalFactor, gpmFactor and gphFactor:
            // 7.4805195 × 0.13368056 ≈ 1.
            const double gpsToCfs = 0.1336805552074291;
            const double gpmToCfs = 0.002228009253457152;
            const double gphToCfs = 3.713348783339838e-05;
            // The litre source factors lpsToCfs, lpmToCfs and lphToCfs invert cfToLFactor,
            // lpmFactor and lphFactor, e.g. 28.31605 × 0.0353157 ≈ 1.
            const double lpsToCfs = 0.03531566019978069;
            const double lpmToCfs = 0.0005885943366630115;
            const double lphToCfs = 9.809905611050191e-06;
            // mgdToCfs = 1 ÷ mgdFactor (1 ÷ 0.64632 ≈ 1.54722); lpdToCfs next is 1 ÷ lpdFactor.
            const double mgdToCfs = 1.5472211907414284;
            const double lpdToCfs = 4.087460671270913e-07;
            // afhToCfs = 1 ÷ afhFactor (1 ÷ 0.082666 ≈ 12.0969).
            const double afhToCfs = 12.096871748965716;
            #region Flow Conversions

            // Every block computes data × (source → cfs) × (cfs → target). The CubicFeetPerSecond
            // block skips the first factor. The per-minute, per-hour and per-day cubic-feet blocks
            // write their first factor as 1/60, 1/3600 and 1/86400.
            switch(curUnit)
            {
                // Example: 1 AFD × 0.5040323 ≈ 0.504 cfs, then × 448.83117 ≈ 226.2 gpm, or ×
                // 0.64632 ≈ 0.3258 MGD.
                case MeasurementUnitType.AcreFeetPerDay:
                    switch(newUnit)
                    {
                        case MeasurementUnitType.CubicFeetPerSecond:
                            return data * awuDay;
                        case MeasurementUnitType.CubicFeetPerMinute:
                            return data * awuDay * 60;
                        case MeasurementUnitType.CubicFeetPerHour:
                            return data * awuDay * 3600;
                        case MeasurementUnitType.CubicFeetPerDay:
                            return data * awuDay * 86400;
                        case MeasurementUnitType.CubicMetersPerSecond:
                            return data * awuDay * cfToM3;
                        case MeasurementUnitType.CubicMetersPerMinute:
                            return data * awuDay * 1.699;
                        case MeasurementUnitType.CubicMetersPerHour:
                            return data * awuDay * 101.9375;
                        case MeasurementUnitType.GallonsPerDay:
                            return data * awuDay * 646316.883;
                        case MeasurementUnitType.CubicMetersPerDay:
                            return data * awuDay * 2446.5;
                        case MeasurementUnitType.GallonsPerSecond:
                            return data * awuDay * cfToGalFactor;
                        case MeasurementUnitType.GallonsPerMinute:
                            return data * awuDay * gpmFactor;
                        case MeasurementUnitType.GallonsPerHour:
                            return data * awuDay * gphFactor;
                        case MeasurementUnitType.LitersPerSecond:
                            return data * awuDay * cfToLFactor;
                        case MeasurementUnitType.LitersPerMinute:
                            return data * awuDay * lpmFactor;
                        case MeasurementUnitType.LitersPerHour:
                            return data * awuDay * lphFactor;
                        case MeasurementUnitType.MillionGallonsPerDay:
                            return data * awuDay * mgdFactor;
                        case MeasurementUnitType.LitersPerDay:
                            return data * awuDay * lpdFactor;
                        case MeasurementUnitType.AcreFeetPerHour:
                            return data * awuDay * afhFactor;
                    }
                    break;
                // The pivot block needs one multiplication per target: 2 cfs → 2 × 448.83117 ≈
                // 897.7 gpm, or 2 × 1.984 = 3.968 AFD.
                case MeasurementUnitType.CubicFeetPerSecond:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.AcreFeetPerDay:
                            return data * cfsToAfd;
                        case MeasurementUnitType.CubicFeetPerMinute:
                            return data * 60;
                        case MeasurementUnitType.CubicFeetPerHour:
                            return data * 3600;
                        case MeasurementUnitType.CubicFeetPerDay:
                            return data * 86400;
                        case MeasurementUnitType.CubicMetersPerSecond:
                            return data * cfToM3;
                        case MeasurementUnitType.CubicMetersPerMinute:
                            return data * 1.699;
                        case MeasurementUnitType.CubicMetersPerHour:
                            return data * 101.9375;
                        case MeasurementUnitType.GallonsPerDay:
                            return data * 646316.883;
                        case MeasurementUnitType.CubicMetersPerDay:
                            return data * 2446.5;
                        case MeasurementUnitType.GallonsPerSecond:
                            return data * cfToGalFactor;
                        case MeasurementUnitType.GallonsPerMinute:
                            return data * gpmFactor;
                        case MeasurementUnitType.GallonsPerHour:
                            return data * gphFactor;
                        case MeasurementUnitType.LitersPerSecond:
                            return data * cfToLFactor;
                        case MeasurementUnitType.LitersPerMinute:
                            return data * lpmFactor;
                        case MeasurementUnitType.LitersPerHour:
                            return data * lphFactor;
                        case MeasurementUnitType.MillionGallonsPerDay:
                            return data * mgdFactor;
                        case MeasurementUnitType.LitersPerDay:
                            return data * lpdFactor;
                        case MeasurementUnitType.AcreFeetPerHour:
                            return data * afhFactor;
                    }
                    break;
                // 1/60 turns cfm into cfs first: 120 cfm → 2 cfs → × 28.31605 ≈ 56.63 L/s, or ×
                // 0.64632 ≈ 1.293 MGD.
                case MeasurementUnitType.CubicFeetPerMinute:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.AcreFeetPerDay:
                            return data * (1d / 60) * cfsToAfd;
                        case MeasurementUnitType.CubicFeetPerSecond:
                            return data * (1d / 60);
                        case MeasurementUnitType.CubicFeetPerHour:
                            return data * (1d / 60) * 3600;
                        case MeasurementUnitType.CubicFeetPerDay:
                            return data * (1d / 60) * 86400;
                        case MeasurementUnitType.CubicMetersPerSecond:
                            return data * (1d / 60) * cfToM3;
                        case MeasurementUnitType.CubicMetersPerMinute:
                            return data * (1d / 60) * 1.699;
                        case MeasurementUnitType.CubicMetersPerHour:
                            return data * (1d / 60) * 101.9375;
                        case MeasurementUnitType.GallonsPerDay:
                            return data * (1d / 60) * 646316.883;
                        case MeasurementUnitType.CubicMetersPerDay:
                            return data * (1d / 60) * 2446.5;
                        case MeasurementUnitType.GallonsPerSecond:
                            return data * (1d / 60) * cfToGalFactor;
                        case MeasurementUnitType.GallonsPerMinute:
                            return data * (1d / 60) * gpmFactor;
                        case MeasurementUnitType.GallonsPerHour:
                            return data * (1d / 60) * gphFactor;
                        case MeasurementUnitType.LitersPerSecond:
                            return data * (1d / 60) * cfToLFactor;
                        case MeasurementUnitType.LitersPerMinute:
                            return data * (1d / 60) * lpmFactor;
                        case MeasurementUnitType.LitersPerHour:
                            return data * (1d / 60) * lphFactor;
                        case MeasurementUnitType.MillionGallonsPerDay:
                            return data * (1d / 60) * mgdFactor;
                        case MeasurementUnitType.LitersPerDay:
                            return data * (1d / 60) * lpdFactor;
                        case MeasurementUnitType.AcreFeetPerHour:
                            return data * (1d / 60) * afhFactor;
                    }
                    break;
                // 3600 cfh is 1 cfs, so 3600 cfh → × (1/3600) × 86400 = 86400 cfd, or × 448.83117
                // ≈ 448.8 gpm.
                case MeasurementUnitType.CubicFeetPerHour:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.AcreFeetPerDay:
                            return data * (1d / 3600) * cfsToAfd;
                        case MeasurementUnitType.CubicFeetPerSecond:
                            return data * (1d / 3600);
                        case MeasurementUnitType.CubicFeetPerMinute:
                            return data * (1d / 3600) * 60;
                        case MeasurementUnitType.CubicFeetPerDay:
                            return data * (1d / 3600) * 86400;
                        case MeasurementUnitType.CubicMetersPerSecond:
                            return data * (1d / 3600) * cfToM3;
                        case MeasurementUnitType.CubicMetersPerMinute:
                            return data * (1d / 3600) * 1.699;
                        case MeasurementUnitType.CubicMetersPerHour:
                            return data * (1d / 3600) * 101.9375;
                        case MeasurementUnitType.GallonsPerDay:
                            return data * (1d / 3600) * 646316.883;
                        case MeasurementUnitType.CubicMetersPerDay:
                            return data * (1d / 3600) * 2446.5;
                        case MeasurementUnitType.GallonsPerSecond:
                            return data * (1d / 3600) * cfToGalFactor;
                        case MeasurementUnitType.GallonsPerMinute:
                            return data * (1d / 3600) * gpmFactor;
                        case MeasurementUnitType.GallonsPerHour:
                            return data * (1d / 3600) * gphFactor;
                        case MeasurementUnitType.LitersPerSecond:
                            return data * (1d / 3600) * cfToLFactor;
                        case MeasurementUnitType.LitersPerMinute:
                            return data * (1d / 3600) * lpmFactor;
                        case MeasurementUnitType.LitersPerHour:
                            return data * (1d / 3600) * lphFactor;
                        case MeasurementUnitType.MillionGallonsPerDay:
                            return data * (1d / 3600) * mgdFactor;
                        case MeasurementUnitType.LitersPerDay:
                            return data * (1d / 3600) * lpdFactor;
                        case MeasurementUnitType.AcreFeetPerHour:
                            return data * (1d / 3600) * afhFactor;
                    }
                    break;
                // 86400 cfd → 1 cfs → × 1.984 = 1.984 AFD, or × 0.028316 ≈ 0.0283 m³/s.
                case MeasurementUnitType.CubicFeetPerDay:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.AcreFeetPerDay:
                            return data * (1d / 86400) * cfsToAfd;
                        case MeasurementUnitType.CubicFeetPerSecond:
                            return data * (1d / 86400);
                        case MeasurementUnitType.CubicFeetPerMinute:
                            return data * (1d / 86400) * 60;
                        case MeasurementUnitType.CubicFeetPerHour:
                            return data * (1d / 86400) * 3600;
                        case MeasurementUnitType.CubicMetersPerSecond:
                            return data * (1d / 86400) * cfToM3;
                        case MeasurementUnitType.CubicMetersPerMinute:
                            return data * (1d / 86400) * 1.699;
                        case MeasurementUnitType.CubicMetersPerHour:
                            return data * (1d / 86400) * 101.9375;
                        case MeasurementUnitType.GallonsPerDay:
                            return data * (1d / 86400) * 646316.883;
                        case MeasurementUnitType.CubicMetersPerDay:
                            return data * (1d / 86400) * 2446.5;
                        case MeasurementUnitType.GallonsPerSecond:
                            return data * (1d / 86400) * cfToGalFactor;
                        case MeasurementUnitType.GallonsPerMinute:
                            return data * (1d / 86400) * gpmFactor;
                        case MeasurementUnitType.GallonsPerHour:
                            return data * (1d / 86400) * gphFactor;
                        case MeasurementUnitType.LitersPerSecond:
                            return data * (1d / 86400) * cfToLFactor;
                        case MeasurementUnitType.LitersPerMinute:
                            return data * (1d / 86400) * lpmFactor;
                        case MeasurementUnitType.LitersPerHour:
                            return data * (1d / 86400) * lphFactor;
                        case MeasurementUnitType.MillionGallonsPerDay:
                            return data * (1d / 86400) * mgdFactor;
                        case MeasurementUnitType.LitersPerDay:
                            return data * (1d / 86400) * lpdFactor;
                        case MeasurementUnitType.AcreFeetPerHour:
                            return data * (1d / 86400) * afhFactor;
                    }
                    break;
                // Example: 1 m³/s × 35.31572 ≈ 35.316 cfs, then × 28.31605 ≈ 1000 L/s, or × 1.699
                // ≈ 60 m³/min.
                case MeasurementUnitType.CubicMetersPerSecond:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.AcreFeetPerDay:
                            return data * cmsToCfs * cfsToAfd;
                        case MeasurementUnitType.CubicFeetPerSecond:
                            return data * cmsToCfs;
                        case MeasurementUnitType.CubicFeetPerMinute:
                            return data * cmsToCfs * 60;
                        case MeasurementUnitType.CubicFeetPerHour:
                            return data * cmsToCfs * 3600;
                        case MeasurementUnitType.CubicFeetPerDay:
                            return data * cmsToCfs * 86400;
                        case MeasurementUnitType.CubicMetersPerMinute:
                            return data * cmsToCfs * 1.699;
                        case MeasurementUnitType.CubicMetersPerHour:
                            return data * cmsToCfs * 101.9375;
                        case MeasurementUnitType.GallonsPerDay:
                            return data * cmsToCfs * 646316.883;
                        case MeasurementUnitType.CubicMetersPerDay:
                            return data * cmsToCfs * 2446.5;
                        case MeasurementUnitType.GallonsPerSecond:
                            return data * cmsToCfs * cfToGalFactor;
                        case MeasurementUnitType.GallonsPerMinute:
                            return data * cmsToCfs * gpmFactor;
                        case MeasurementUnitType.GallonsPerHour:
                            return data * cmsToCfs * gphFactor;
                        case MeasurementUnitType.LitersPerSecond:
                            return data * cmsToCfs * cfToLFactor;
                        case MeasurementUnitType.LitersPerMinute:
                            return data * cmsToCfs * lpmFactor;
                        case MeasurementUnitType.LitersPerHour:
                            return data * cmsToCfs * lphFactor;
                        case MeasurementUnitType.MillionGallonsPerDay:
                            return data * cmsToCfs * mgdFactor;
                        case MeasurementUnitType.LitersPerDay:
                            return data * cmsToCfs * lpdFactor;
                        case MeasurementUnitType.AcreFeetPerHour:
                            return data * cmsToCfs * afhFactor;
                    }
                    break;
                // Example: 1 m³/min × 0.58858 ≈ 0.5886 cfs, then × 101.9375 ≈ 60 m³/h.
                case MeasurementUnitType.CubicMetersPerMinute:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.AcreFeetPerDay:
                            return data * cmmToCfs * cfsToAfd;
                        case MeasurementUnitType.CubicFeetPerSecond:
                            return data * cmmToCfs;
                        case MeasurementUnitType.CubicFeetPerMinute:
                            return data * cmmToCfs * 60;
                        case MeasurementUnitType.CubicFeetPerHour:
                            return data * cmmToCfs * 3600;
                        case MeasurementUnitType.CubicFeetPerDay:
                            return data * cmmToCfs * 86400;
                        // The return to m³/s uses this method's cfToM3: 60 m³/min × 0.58858 ×
                        // 0.028316 ≈ 1.0 m³/s.
                        case MeasurementUnitType.CubicMetersPerSecond:
                            return data * cmmToCfs * cfToM3;
                        case MeasurementUnitType.CubicMetersPerHour:
                            return data * cmmToCfs * 101.9375;
                        case MeasurementUnitType.GallonsPerDay:
                            return data * cmmToCfs * 646316.883;
                        case MeasurementUnitType.CubicMetersPerDay:
                            return data * cmmToCfs * 2446.5;
                        case MeasurementUnitType.GallonsPerSecond:
                            return data * cmmToCfs * cfToGalFactor;
                        case MeasurementUnitType.GallonsPerMinute:
                            return data * cmmToCfs * gpmFactor;
                        case MeasurementUnitType.GallonsPerHour:
                            return data * cmmToCfs * gphFactor;
                        case MeasurementUnitType.LitersPerSecond:
                            return data * cmmToCfs * cfToLFactor;
                        case MeasurementUnitType.LitersPerMinute:
                            return data * cmmToCfs * lpmFactor;
                        case MeasurementUnitType.LitersPerHour:
                            return data * cmmToCfs * lphFactor;
                        case MeasurementUnitType.MillionGallonsPerDay:
                            return data * cmmToCfs * mgdFactor;
                        case MeasurementUnitType.LitersPerDay:
                            return data * cmmToCfs * lpdFactor;
                        case MeasurementUnitType.AcreFeetPerHour:
                            return data * cmmToCfs * afhFactor;
                    }
                    break;
                // Example: 1 m³/h × 0.0098099 ≈ 0.00981 cfs, then × 2446.5 ≈ 24.0 m³/d.
                case MeasurementUnitType.CubicMetersPerHour:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.AcreFeetPerDay:
                            return data * cmhToCfs * cfsToAfd;
                        case MeasurementUnitType.CubicFeetPerSecond:
                            return data * cmhToCfs;
                        case MeasurementUnitType.CubicFeetPerMinute:
                            return data * cmhToCfs * 60;
                        case MeasurementUnitType.CubicFeetPerHour:
                            return data * cmhToCfs * 3600;
                        case MeasurementUnitType.CubicFeetPerDay:
                            return data * cmhToCfs * 86400;
                        case MeasurementUnitType.CubicMetersPerSecond:
                            return data * cmhToCfs * cfToM3;
                        case MeasurementUnitType.CubicMetersPerMinute:
                            return data * cmhToCfs * 1.699;
                        case MeasurementUnitType.GallonsPerDay:
                            return data * cmhToCfs * 646316.883;
                        case MeasurementUnitType.CubicMetersPerDay:
                            return data * cmhToCfs * 2446.5;
                        case MeasurementUnitType.GallonsPerSecond:
                            return data * cmhToCfs * cfToGalFactor;
                        case MeasurementUnitType.GallonsPerMinute:
                            return data * cmhToCfs * gpmFactor;
                        case MeasurementUnitType.GallonsPerHour:
                            return data * cmhToCfs * gphFactor;
                        case MeasurementUnitType.LitersPerSecond:
                            return data * cmhToCfs * cfToLFactor;
                        case MeasurementUnitType.LitersPerMinute:
                            return data * cmhToCfs * lpmFactor;
                        case MeasurementUnitType.LitersPerHour:
                            return data * cmhToCfs * lphFactor;
                        case MeasurementUnitType.MillionGallonsPerDay:
                            return data * cmhToCfs * mgdFactor;
                        case MeasurementUnitType.LitersPerDay:
                            return data * cmhToCfs * lpdFactor;
                        case MeasurementUnitType.AcreFeetPerHour:
                            return data * cmhToCfs * afhFactor;
                    }
                    break;
                // Example: 1,000,000 gpd × 1.5472287e-6 ≈ 1.5472 cfs, then × 0.64632 ≈ 1.0 MGD.
                case MeasurementUnitType.GallonsPerDay:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.AcreFeetPerDay:
                            return data * gpdToCfs * cfsToAfd;
                        case MeasurementUnitType.CubicFeetPerSecond:
                            return data * gpdToCfs;
                        case MeasurementUnitType.CubicFeetPerMinute:
                            return data * gpdToCfs * 60;
                        case MeasurementUnitType.CubicFeetPerHour:
                            return data * gpdToCfs * 3600;
                        case MeasurementUnitType.CubicFeetPerDay:
                            return data * gpdToCfs * 86400;
                        case MeasurementUnitType.CubicMetersPerSecond:
                            return data * gpdToCfs * cfToM3;
                        case MeasurementUnitType.CubicMetersPerMinute:
                            return data * gpdToCfs * 1.699;
                        case MeasurementUnitType.CubicMetersPerHour:
                            return data * gpdToCfs * 101.9375;
                        case MeasurementUnitType.CubicMetersPerDay:
                            return data * gpdToCfs * 2446.5;
                        case MeasurementUnitType.GallonsPerSecond:
                            return data * gpdToCfs * cfToGalFactor;
                        case MeasurementUnitType.GallonsPerMinute:
                            return data * gpdToCfs * gpmFactor;
                        case MeasurementUnitType.GallonsPerHour:
                            return data * gpdToCfs * gphFactor;
                        case MeasurementUnitType.LitersPerSecond:
                            return data * gpdToCfs * cfToLFactor;
                        case MeasurementUnitType.LitersPerMinute:
                            return data * gpdToCfs * lpmFactor;
                        case MeasurementUnitType.LitersPerHour:
                            return data * gpdToCfs * lphFactor;
                        case MeasurementUnitType.MillionGallonsPerDay:
                            return data * gpdToCfs * mgdFactor;
                        case MeasurementUnitType.LitersPerDay:
                            return data * gpdToCfs * lpdFactor;
                        case MeasurementUnitType.AcreFeetPerHour:
                            return data * gpdToCfs * afhFactor;

                    }
                    break;
                // Example: 1000 m³/d × 0.00040875 ≈ 0.4087 cfs, then × 448.83 ≈ 183.5 gpm.
                case MeasurementUnitType.CubicMetersPerDay:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.AcreFeetPerDay:
                            return data * cmdToCfs * cfsToAfd;
                        case MeasurementUnitType.CubicFeetPerSecond:
                            return data * cmdToCfs;
                        case MeasurementUnitType.CubicFeetPerMinute:
                            return data * cmdToCfs * 60;
                        case MeasurementUnitType.CubicFeetPerHour:
                            return data * cmdToCfs * 3600;
                        case MeasurementUnitType.CubicFeetPerDay:
                            return data * cmdToCfs * 86400;
                        case MeasurementUnitType.CubicMetersPerSecond:
                            return data * cmdToCfs * cfToM3;
                        case MeasurementUnitType.CubicMetersPerMinute:
                            return data * cmdToCfs * 1.699;
                        case MeasurementUnitType.CubicMetersPerHour:
                            return data * cmdToCfs * 101.9375;
                        case MeasurementUnitType.GallonsPerDay:
                            return data * cmdToCfs * 646316.883;
                        case MeasurementUnitType.GallonsPerSecond:
                            return data * cmdToCfs * cfToGalFactor;
                        case MeasurementUnitType.GallonsPerMinute:
                            return data * cmdToCfs * gpmFactor;
                        case MeasurementUnitType.GallonsPerHour:
                            return data * cmdToCfs * gphFactor;
                        case MeasurementUnitType.LitersPerSecond:
                            return data * cmdToCfs * cfToLFactor;
                        case MeasurementUnitType.LitersPerMinute:
                            return data * cmdToCfs * lpmFactor;
                        case MeasurementUnitType.LitersPerHour:
                            return data * cmdToCfs * lphFactor;
                        case MeasurementUnitType.MillionGallonsPerDay:
                            return data * cmdToCfs * mgdFactor;
                        case MeasurementUnitType.LitersPerDay:
                            return data * cmdToCfs * lpdFactor;
                        case MeasurementUnitType.AcreFeetPerHour:
                            return data * cmdToCfs * afhFactor;
                    }
                    break;
                // Example: 1 gps × 0.13368 ≈ 0.1337 cfs, then × gpmFactor ≈ 60.0 gpm.
                case MeasurementUnitType.GallonsPerSecond:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.AcreFeetPerDay:
                            return data * gpsToCfs * cfsToAfd;
                        case MeasurementUnitType.CubicFeetPerSecond:
                            return data * gpsToCfs;
                        case MeasurementUnitType.CubicFeetPerMinute:
                            return data * gpsToCfs * 60;
                        case MeasurementUnitType.CubicFeetPerHour:
                            return data * gpsToCfs * 3600;
                        case MeasurementUnitType.CubicFeetPerDay:
                            return data * gpsToCfs * 86400;
                        case MeasurementUnitType.CubicMetersPerSecond:
                            return data * gpsToCfs * cfToM3;
                        case MeasurementUnitType.CubicMetersPerMinute:
                            return data * gpsToCfs * 1.699;
                        case MeasurementUnitType.CubicMetersPerHour:
                            return data * gpsToCfs * 101.9375;
                        case MeasurementUnitType.GallonsPerDay:
                            return data * gpsToCfs * 646316.883;
                        case MeasurementUnitType.CubicMetersPerDay:
                            return data * gpsToCfs * 2446.5;
                        case MeasurementUnitType.GallonsPerMinute:
                            return data * gpsToCfs * gpmFactor;
                        case MeasurementUnitType.GallonsPerHour:
                            return data * gpsToCfs * gphFactor;
                        case MeasurementUnitType.LitersPerSecond:
                            return data * gpsToCfs * cfToLFactor;
                        case MeasurementUnitType.LitersPerMinute:
                            return data * gpsToCfs * lpmFactor;
                        case MeasurementUnitType.LitersPerHour:
                            return data * gpsToCfs * lphFactor;
                        case MeasurementUnitType.MillionGallonsPerDay:
                            return data * gpsToCfs * mgdFactor;
                        case MeasurementUnitType.LitersPerDay:
                            return data * gpsToCfs * lpdFactor;
                        case MeasurementUnitType.AcreFeetPerHour:
                            return data * gpsToCfs * afhFactor;
                    }
                    break;
                // Example: 100 gpm × 0.002228 ≈ 0.2228 cfs, then × 28.31605 ≈ 6.309 L/s, or ×
                // 1.984 ≈ 0.442 AFD.
                case MeasurementUnitType.GallonsPerMinute:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.AcreFeetPerDay:
                            return data * gpmToCfs * cfsToAfd;
                        case MeasurementUnitType.CubicFeetPerSecond:
                            return data * gpmToCfs;
                        case MeasurementUnitType.CubicFeetPerMinute:
                            return data * gpmToCfs * 60;
                        case MeasurementUnitType.CubicFeetPerHour:
                            return data * gpmToCfs * 3600;
                        case MeasurementUnitType.CubicFeetPerDay:
                            return data * gpmToCfs * 86400;
                        case MeasurementUnitType.CubicMetersPerSecond:
                            return data * gpmToCfs * cfToM3;
                        case MeasurementUnitType.CubicMetersPerMinute:
                            return data * gpmToCfs * 1.699;
                        case MeasurementUnitType.CubicMetersPerHour:
                            return data * gpmToCfs * 101.9375;
                        case MeasurementUnitType.GallonsPerDay:
                            return data * gpmToCfs * 646316.883;
                        case MeasurementUnitType.CubicMetersPerDay:
                            return data * gpmToCfs * 2446.5;
                        case MeasurementUnitType.GallonsPerSecond:
                            return data * gpmToCfs * cfToGalFactor;
                        case MeasurementUnitType.GallonsPerHour:
                            return data * gpmToCfs * gphFactor;
                        case MeasurementUnitType.LitersPerSecond:
                            return data * gpmToCfs * cfToLFactor;
                        case MeasurementUnitType.LitersPerMinute:
                            return data * gpmToCfs * lpmFactor;
                        case MeasurementUnitType.LitersPerHour:
                            return data * gpmToCfs * lphFactor;
                        case MeasurementUnitType.MillionGallonsPerDay:
                            return data * gpmToCfs * mgdFactor;
                        case MeasurementUnitType.LitersPerDay:
                            return data * gpmToCfs * lpdFactor;
                        case MeasurementUnitType.AcreFeetPerHour:
                            return data * gpmToCfs * afhFactor;
                    }
                    break;
                // Example: 60 gph × 3.7133e-5 ≈ 0.002228 cfs, then × 448.83117 ≈ 1.0 gpm.
                case MeasurementUnitType.GallonsPerHour:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.AcreFeetPerDay:
                            return data * gphToCfs * cfsToAfd;
                        case MeasurementUnitType.CubicFeetPerSecond:
                            return data * gphToCfs;
                        case MeasurementUnitType.CubicFeetPerMinute:
                            return data * gphToCfs * 60;
                        case MeasurementUnitType.CubicFeetPerHour:
                            return data * gphToCfs * 3600;
                        case MeasurementUnitType.CubicFeetPerDay:
                            return data * gphToCfs * 86400;
                        case MeasurementUnitType.CubicMetersPerSecond:
                            return data * gphToCfs * cfToM3;
                        case MeasurementUnitType.CubicMetersPerMinute:
                            return data * gphToCfs * 1.699;
                        case MeasurementUnitType.CubicMetersPerHour:
                            return data * gphToCfs * 101.9375;
                        case MeasurementUnitType.GallonsPerDay:
                            return data * gphToCfs * 646316.883;
                        case MeasurementUnitType.CubicMetersPerDay:
                            return data * gphToCfs * 2446.5;
                        case MeasurementUnitType.GallonsPerSecond:
                            return data * gphToCfs * cfToGalFactor;
                        case MeasurementUnitType.GallonsPerMinute:
                            return data * gphToCfs * gpmFactor;
                        case MeasurementUnitType.LitersPerSecond:
                            return data * gphToCfs * cfToLFactor;
                        case MeasurementUnitType.LitersPerMinute:
                            return data * gphToCfs * lpmFactor;
                        case MeasurementUnitType.LitersPerHour:
                            return data * gphToCfs * lphFactor;
                        case MeasurementUnitType.MillionGallonsPerDay:
                            return data * gphToCfs * mgdFactor;
                        case MeasurementUnitType.LitersPerDay:
                            return data * gphToCfs * lpdFactor;
                        case MeasurementUnitType.AcreFeetPerHour:
                            return data * gphToCfs * afhFactor;
                    }
                    break;
                // Example: 1 L/s × 0.0353157 ≈ 0.0353 cfs, then × 1698.963 ≈ 60 L/min.
                case MeasurementUnitType.LitersPerSecond:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.AcreFeetPerDay:
                            return data * lpsToCfs * cfsToAfd;
                        case MeasurementUnitType.CubicFeetPerSecond:
                            return data * lpsToCfs;
                        case MeasurementUnitType.CubicFeetPerMinute:
                            return data * lpsToCfs * 60;
                        case MeasurementUnitType.CubicFeetPerHour:
                            return data * lpsToCfs * 3600;
                        case MeasurementUnitType.CubicFeetPerDay:
                            return data * lpsToCfs * 86400;
                        case MeasurementUnitType.CubicMetersPerSecond:
                            return data * lpsToCfs * cfToM3;
                        case MeasurementUnitType.CubicMetersPerMinute:
                            return data * lpsToCfs * 1.699;
                        case MeasurementUnitType.CubicMetersPerHour:
                            return data * lpsToCfs * 101.9375;
                        case MeasurementUnitType.GallonsPerDay:
                            return data * lpsToCfs * 646316.883;
                        case MeasurementUnitType.CubicMetersPerDay:
                            return data * lpsToCfs * 2446.5;
                        case MeasurementUnitType.GallonsPerSecond:
                            return data * lpsToCfs * cfToGalFactor;
                        case MeasurementUnitType.GallonsPerMinute:
                            return data * lpsToCfs * gpmFactor;
                        case MeasurementUnitType.GallonsPerHour:
                            return data * lpsToCfs * gphFactor;
                        case MeasurementUnitType.LitersPerMinute:
                            return data * lpsToCfs * lpmFactor;
                        case MeasurementUnitType.LitersPerHour:
                            return data * lpsToCfs * lphFactor;
                        case MeasurementUnitType.MillionGallonsPerDay:
                            return data * lpsToCfs * mgdFactor;
                        case MeasurementUnitType.LitersPerDay:
                            return data * lpsToCfs * lpdFactor;
                        case MeasurementUnitType.AcreFeetPerHour:
                            return data * lpsToCfs * afhFactor;
                    }
                    break;
                // Example: 60 L/min × 0.00058859 ≈ 0.0353 cfs, then × 28.31605 ≈ 1.0 L/s.
                case MeasurementUnitType.LitersPerMinute:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.AcreFeetPerDay:
                            return data * lpmToCfs * cfsToAfd;
                        case MeasurementUnitType.CubicFeetPerSecond:
                            return data * lpmToCfs;
                        case MeasurementUnitType.CubicFeetPerMinute:
                            return data * lpmToCfs * 60;
                        case MeasurementUnitType.CubicFeetPerHour:
                            return data * lpmToCfs * 3600;
                        case MeasurementUnitType.CubicFeetPerDay:
                            return data * lpmToCfs * 86400;
                        case MeasurementUnitType.CubicMetersPerSecond:
                            return data * lpmToCfs * cfToM3;
                        case MeasurementUnitType.CubicMetersPerMinute:
                            return data * lpmToCfs * 1.699;
                        case MeasurementUnitType.CubicMetersPerHour:
                            return data * lpmToCfs * 101.9375;
                        case MeasurementUnitType.GallonsPerDay:
                            return data * lpmToCfs * 646316.883;
                        case MeasurementUnitType.CubicMetersPerDay:
                            return data * lpmToCfs * 2446.5;
                        case MeasurementUnitType.GallonsPerSecond:
                            return data * lpmToCfs * cfToGalFactor;
                        case MeasurementUnitType.GallonsPerMinute:
                            return data * lpmToCfs * gpmFactor;
                        case MeasurementUnitType.GallonsPerHour:
                            return data * lpmToCfs * gphFactor;
                        case MeasurementUnitType.LitersPerSecond:
                            return data * lpmToCfs * cfToLFactor;
                        case MeasurementUnitType.LitersPerHour:
                            return data * lpmToCfs * lphFactor;
                        case MeasurementUnitType.MillionGallonsPerDay:
                            return data * lpmToCfs * mgdFactor;
                        case MeasurementUnitType.LitersPerDay:
                            return data * lpmToCfs * lpdFactor;
                        case MeasurementUnitType.AcreFeetPerHour:
                            return data * lpmToCfs * afhFactor;
                    }
                    break;
                // Example: 3600 L/h × 9.8099e-6 ≈ 0.0353 cfs, the same flow as 1 L/s.
                case MeasurementUnitType.LitersPerHour:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.AcreFeetPerDay:
                            return data * lphToCfs * cfsToAfd;
                        case MeasurementUnitType.CubicFeetPerSecond:
                            return data * lphToCfs;
                        case MeasurementUnitType.CubicFeetPerMinute:
                            return data * lphToCfs * 60;
                        case MeasurementUnitType.CubicFeetPerHour:
                            return data * lphToCfs * 3600;
                        case MeasurementUnitType.CubicFeetPerDay:
                            return data * lphToCfs * 86400;
                        case MeasurementUnitType.CubicMetersPerSecond:
                            return data * lphToCfs * cfToM3;
                        case MeasurementUnitType.CubicMetersPerMinute:
                            return data * lphToCfs * 1.699;
                        case MeasurementUnitType.CubicMetersPerHour:
                            return data * lphToCfs * 101.9375;
                        case MeasurementUnitType.GallonsPerDay:
                            return data * lphToCfs * 646316.883;
                        case MeasurementUnitType.CubicMetersPerDay:
                            return data * lphToCfs * 2446.5;
                        case MeasurementUnitType.GallonsPerSecond:
                            return data * lphToCfs * cfToGalFactor;
                        case MeasurementUnitType.GallonsPerMinute:
                            return data * lphToCfs * gpmFactor;
                        case MeasurementUnitType.GallonsPerHour:
                            return data * lphToCfs * gphFactor;
                        case MeasurementUnitType.LitersPerSecond:
                            return data * lphToCfs * cfToLFactor;
                        case MeasurementUnitType.LitersPerMinute:
                            return data * lphToCfs * lpmFactor;
                        case MeasurementUnitType.MillionGallonsPerDay:
                            return data * lphToCfs * mgdFactor;
                        case MeasurementUnitType.LitersPerDay:
                            return data * lphToCfs * lpdFactor;
                        case MeasurementUnitType.AcreFeetPerHour:
                            return data * lphToCfs * afhFactor;
                    }
                    break;
                // Example: 1 MGD × 1.54722 ≈ 1.547 cfs, then × 448.83117 ≈ 694.4 gpm.
                case MeasurementUnitType.MillionGallonsPerDay:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.AcreFeetPerDay:
                            return data * mgdToCfs * cfsToAfd;
                        case MeasurementUnitType.CubicFeetPerSecond:
                            return data * mgdToCfs;
                        case MeasurementUnitType.CubicFeetPerMinute:
                            return data * mgdToCfs * 60;
                        case MeasurementUnitType.CubicFeetPerHour:
                            return data * mgdToCfs * 3600;
                        case MeasurementUnitType.CubicFeetPerDay:
                            return data * mgdToCfs * 86400;
                        case MeasurementUnitType.CubicMetersPerSecond:
                            return data * mgdToCfs * cfToM3;
                        case MeasurementUnitType.CubicMetersPerMinute:
                            return data * mgdToCfs * 1.699;
                        case MeasurementUnitType.CubicMetersPerHour:
                            return data * mgdToCfs * 101.9375;
                        case MeasurementUnitType.GallonsPerDay:
                            return data * mgdToCfs * 646316.883;
                        case MeasurementUnitType.CubicMetersPerDay:
                            return data * mgdToCfs * 2446.5;
                        case MeasurementUnitType.GallonsPerSecond:
                            return data * mgdToCfs * cfToGalFactor;
                        case MeasurementUnitType.GallonsPerMinute:
                            return data * mgdToCfs * gpmFactor;
                        case MeasurementUnitType.GallonsPerHour:
                            return data * mgdToCfs * gphFactor;
                        case MeasurementUnitType.LitersPerSecond:
                            return data * mgdToCfs * cfToLFactor;
                        case MeasurementUnitType.LitersPerMinute:
                            return data * mgdToCfs * lpmFactor;
                        case MeasurementUnitType.LitersPerHour:
                            return data * mgdToCfs * lphFactor;
                        case MeasurementUnitType.LitersPerDay:
                            return data * mgdToCfs * lpdFactor;
                        case MeasurementUnitType.AcreFeetPerHour:
                            return data * mgdToCfs * afhFactor;
                    }
                    break;
                // Example: 86400 L/d × 4.0875e-7 ≈ 0.0353 cfs, i.e. 1 L/s. A
                // million-litres-per-day source also ends up in this block, after Convert has
                // multiplied it by 1e6.
                case MeasurementUnitType.LitersPerDay:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.AcreFeetPerDay:
                            return data * lpdToCfs * cfsToAfd;
                        case MeasurementUnitType.CubicFeetPerSecond:
                            return data * lpdToCfs;
                        case MeasurementUnitType.CubicFeetPerMinute:
                            return data * lpdToCfs * 60;
                        case MeasurementUnitType.CubicFeetPerHour:
                            return data * lpdToCfs * 3600;
                        case MeasurementUnitType.CubicFeetPerDay:
                            return data * lpdToCfs * 86400;
                        case MeasurementUnitType.CubicMetersPerSecond:
                            return data * lpdToCfs * cfToM3;
                        case MeasurementUnitType.CubicMetersPerMinute:
                            return data * lpdToCfs * 1.699;
                        case MeasurementUnitType.CubicMetersPerHour:
                            return data * lpdToCfs * 101.9375;
                        case MeasurementUnitType.GallonsPerDay:
                            return data * lpdToCfs * 646316.883;
                        case MeasurementUnitType.CubicMetersPerDay:
                            return data * lpdToCfs * 2446.5;
                        case MeasurementUnitType.GallonsPerSecond:
                            return data * lpdToCfs * cfToGalFactor;
                        case MeasurementUnitType.GallonsPerMinute:
                            return data * lpdToCfs * gpmFactor;
                        case MeasurementUnitType.GallonsPerHour:
                            return data * lpdToCfs * gphFactor;
                        case MeasurementUnitType.LitersPerSecond:
                            return data * lpdToCfs * cfToLFactor;
                        case MeasurementUnitType.LitersPerMinute:
                            return data * lpdToCfs * lpmFactor;
                        case MeasurementUnitType.LitersPerHour:
                            return data * lpdToCfs * lphFactor;
                        case MeasurementUnitType.MillionGallonsPerDay:
                            return data * lpdToCfs * mgdFactor;
                        case MeasurementUnitType.AcreFeetPerHour:
                            return data * lpdToCfs * afhFactor;
                    }
                    break;
                // Example: 1 AFH × 12.0969 ≈ 12.10 cfs, then × 1.984 ≈ 24.0 AFD.
                case MeasurementUnitType.AcreFeetPerHour:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.AcreFeetPerDay:
                            return data * afhToCfs * cfsToAfd;
                        case MeasurementUnitType.CubicFeetPerSecond:
                            return data * afhToCfs;
                        case MeasurementUnitType.CubicFeetPerMinute:
                            return data * afhToCfs * 60;
                        case MeasurementUnitType.CubicFeetPerHour:
                            return data * afhToCfs * 3600;
                        case MeasurementUnitType.CubicFeetPerDay:
                            return data * afhToCfs * 86400;
                        case MeasurementUnitType.CubicMetersPerSecond:
                            return data * afhToCfs * cfToM3;
                        case MeasurementUnitType.CubicMetersPerMinute:
                            return data * afhToCfs * 1.699;
                        case MeasurementUnitType.CubicMetersPerHour:
                            return data * afhToCfs * 101.9375;
                        case MeasurementUnitType.GallonsPerDay:
                            return data * afhToCfs * 646316.883;
                        case MeasurementUnitType.CubicMetersPerDay:
                            return data * afhToCfs * 2446.5;
                        case MeasurementUnitType.GallonsPerSecond:
                            return data * afhToCfs * cfToGalFactor;
                        case MeasurementUnitType.GallonsPerMinute:
                            return data * afhToCfs * gpmFactor;
                        case MeasurementUnitType.GallonsPerHour:
                            return data * afhToCfs * gphFactor;
                        case MeasurementUnitType.LitersPerSecond:
                            return data * afhToCfs * cfToLFactor;
                        case MeasurementUnitType.LitersPerMinute:
                            return data * afhToCfs * lpmFactor;
                        case MeasurementUnitType.LitersPerHour:
                            return data * afhToCfs * lphFactor;
                        case MeasurementUnitType.MillionGallonsPerDay:
                            return data * afhToCfs * mgdFactor;
                        case MeasurementUnitType.LitersPerDay:
                            return data * afhToCfs * lpdFactor;
                    }
                    break;
            }

            #endregion Flow Conversions

            // A flow source with a non-flow target, e.g. GallonsPerMinute to Gallons, falls out of
            // its block and returns 0.
            return 0;
        }

        /// <summary>
        /// Performs a conversion of the value provided from one unit to another
        /// </summary>
        /// <param name="data">The value to convert</param>
        /// <param name="curUnit">The original MeasurementUnitType of the provided data</param>
        /// <param name="newUnit">The new MeasurementUnitType</param>
        /// <returns>The value of the conversion</returns>
        private static double ConvertTemperature(double data, MeasurementUnitType curUnit, MeasurementUnitType newUnit)
        {
            // Equal scales skip the arithmetic, so a same-scale value comes back without the
            // 273.15 and 32 offsets touching it.
            if (curUnit == newUnit)
                return data;

            //Temperature Conversions
            #region Temperature Conversions

            switch (curUnit)
            {
                // Celsius: 100 × 9/5 + 32 = 212 °F, and 100 + 273.15 = 373.15 K.
                case MeasurementUnitType.Celsius:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.Fahrenheit:
                            return data * 9d / 5d + 32;
                        case MeasurementUnitType.Kelvin:
                            return data + 273.15;
                    }
                    break;
                // Fahrenheit subtracts 32 first, then scales by 5/9: (212 − 32) / 9 × 5 = 100 °C.
                // The Kelvin case writes 5/9 as 0.5555555555555556 and adds 273.15, so 212 °F →
                // 373.15 K.
                case MeasurementUnitType.Fahrenheit:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.Celsius:
                            return ((data - 32) / 9d) * 5;
                        case MeasurementUnitType.Kelvin:
                            return (0.5555555555555556 * (data - 32)) + 273.15; 
                    }
                    break;
                // Kelvin removes the 273.15 offset first: 373.15 K → 100 °C, and 1.8 × 100 + 32 =
                // 212 °F. At the bottom of the scale, 0 K → −459.67 °F.
                case MeasurementUnitType.Kelvin:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.Celsius:
                            return data - 273.15;
                        case MeasurementUnitType.Fahrenheit:
                            return 1.8 * (data - 273.15) + 32;
                    }
                    break;
            }

            #endregion Temperature Conversions

            // A temperature source whose target belongs to another family, such as Celsius to
            // Meter, returns 0.
            return 0;
        }

        /// <summary>
        /// Velocity has two units. Metres per second × 3.28084 gives feet per second, and feet per
        /// second × 0.3048 gives metres per second, so 10 m/s → 32.81 ft/s → about 10 m/s again.
        /// Any other target returns 0.
        /// </summary>
        private static double ConvertVelocity(double data, MeasurementUnitType curUnit, MeasurementUnitType newUnit)
        {
            if (curUnit == newUnit)
                return data;

            //Velocity Conversions
            #region Velocity Conversions

            switch (curUnit)
            {
                // Only FeetPerSecond is listed as a target, so MetersPerSecond to a length unit
                // such as Feet falls through to 0.
                case MeasurementUnitType.MetersPerSecond:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.FeetPerSecond:
                            return data * 3.280839895013123;
                    }
                    break;
                case MeasurementUnitType.FeetPerSecond:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.MetersPerSecond:
                            return data * 0.3048;
                    }
                    break;
            }

            #endregion Velocity Conversions

            // Reached for a velocity source with a non-velocity target, e.g. MetersPerSecond to
            // Meter.
            return 0;
        }

        /// <summary>
        /// Converts among four area units through square feet. Each source is first turned into
        /// square feet, then multiplied by 929.0304014 cm², 144 in² or 0.09290304 m² per square
        /// foot. Equal units return untouched, and unlisted targets return 0.
        /// </summary>
        private static double ConvertArea(double data, MeasurementUnitType curUnit, MeasurementUnitType newUnit)
        {
            if (curUnit == newUnit)
                return data;

            //Area Conversions
            #region Area Conversions

            switch (curUnit)
            {
                // Example: 10000 cm² × 0.00107639 ≈ 10.764 ft², then × 0.09290304 ≈ 1.0 m², or ×
                // 144 ≈ 1550 in².
                case MeasurementUnitType.SquareCentimeters:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.SquareFeet:
                            return data * 0.0010763910400489074;
                        case MeasurementUnitType.SquareInches:
                            return data * 0.0010763910400489074 * 144;
                        case MeasurementUnitType.SquareMeters:
                            return data * 0.0010763910400489074 * .09290304;
                    }
                    break;
                // Square feet is the pivot: 1 ft² → 929.03 cm², 144 in² or 0.0929 m².
                case MeasurementUnitType.SquareFeet:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.SquareCentimeters:
                            return data * 929.0304014;
                        case MeasurementUnitType.SquareInches:
                            return data * 144;
                        case MeasurementUnitType.SquareMeters:
                            return data * .09290304;
                    }
                    break;
                // 1/144 turns square inches into square feet: 144 in² → 1 ft² → 929.03 cm², or →
                // 0.0929 m².
                case MeasurementUnitType.SquareInches:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.SquareCentimeters:
                            return data * (1.0 / 144.0) * 929.0304014;
                        case MeasurementUnitType.SquareFeet:
                            return data * (1.0 / 144.0);
                        case MeasurementUnitType.SquareMeters:
                            return data * (1.0 / 144.0) * .09290304;
                    }
                    break;
                // 10.76391 ft² per m² comes first: 1 m² → × 929.0304 ≈ 10000 cm², or × 144 ≈ 1550
                // in².
                case MeasurementUnitType.SquareMeters:
                    switch (newUnit)
                    {
                        case MeasurementUnitType.SquareCentimeters:
                            return data * 10.763910416709722 * 929.0304014;
                        case MeasurementUnitType.SquareFeet:
                            return data * (10.763910416709722);
                        case MeasurementUnitType.SquareInches:
                            return data * 10.763910416709722 * 144;
                    }
                    break;
            }

            #endregion Area Conversions

            // Reached for an area source with a non-area target, e.g. SquareFeet to Feet, which
            // returns 0.
            return 0;
        }
    }
}
