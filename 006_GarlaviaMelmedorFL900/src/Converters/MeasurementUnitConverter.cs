/*
 * Translates measurement unit identifiers between the device library's TNBLUnits.eNBLUnitID and
 * the data model's MeasurementUnitType. There is one switch for each direction, both named
 * GetUnitType, and the argument type picks the direction. WPF bindings reach the device-to-model
 * path through Convert, which validates its inputs and then calls the static switch. The reverse
 * direction is available only as a static call or through the extension pair below. Neither switch
 * throws on an unrecognised value; each falls back to its own error member, and some codes merge
 * or have no counterpart, so a value does not always survive a round trip.
 */
using System;
using System.Windows.Data;
using Garlavia.Melmedor.DataModel;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Converters
{
    /// <summary>
    /// One-way binding converter: only Convert works, so a binding that uses it must never push a
    /// value from target back to source. It has no fields, so one instance can serve any number of
    /// bindings.
    /// </summary>
    public class MeasurementUnitConverter : IValueConverter
    {
        /// <summary>
        /// Maps a unit code read from the device to the model's unit. Several device codes can land
        /// on one model value, so the result does not always identify its source. For example,
        /// device kNBL_UnitIDgalUS becomes model kNBL_UnitIDgal, and passing that back through the
        /// other overload yields device kNBL_UnitIDgal, not galUS.
        /// </summary>
        public static MeasurementUnitType GetUnitType(TNBLUnits.eNBLUnitID value)
        {
            switch (value)
            {
                // The device's gallon and US gallon codes are both read as the model's plain gallon unit.
                case TNBLUnits.eNBLUnitID.kNBL_UnitIDgal:
                case TNBLUnits.eNBLUnitID.kNBL_UnitIDgalUS:
                    return MeasurementUnitType.kNBL_UnitIDgal;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDl:
                    return MeasurementUnitType.kNBL_UnitIDl;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDml:
                    return MeasurementUnitType.kNBL_UnitIDml;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDm3:
                    return MeasurementUnitType.kNBL_UnitIDm3;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDOzfl:
                    return MeasurementUnitType.kNBL_UnitIDOzfl;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDdAU:
                    return MeasurementUnitType.kNBL_UnitIDdAU;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDdEU:
                    return MeasurementUnitType.kNBL_UnitIDdEU;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDdHol:
                    return MeasurementUnitType.kNBL_UnitIDdHol;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDeq:
                    return MeasurementUnitType.kNBL_UnitIDeq;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDfAU:
                    return MeasurementUnitType.kNBL_UnitIDfAU;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDfEU:
                    return MeasurementUnitType.kNBL_UnitIDfEU;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDFH:
                    return MeasurementUnitType.kNBL_UnitIDFH;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDFAM:
                    return MeasurementUnitType.kNBL_UnitIDFAM;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDNTU:
                    return MeasurementUnitType.kNBL_UnitIDNTU;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDEBCU:
                    return MeasurementUnitType.kNBL_UnitIDEBCU;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDAPHA:
                    return MeasurementUnitType.kNBL_UnitIDAPHA;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDNTUEPA:
                    return MeasurementUnitType.kNBL_UnitIDNTUEPA;

                // The device's lowercase 'none' code maps to model kNBL_UnitIDNone, and the
                // reverse switch maps it back, so 'no unit' is kept through a round trip and is
                // never treated as an error.
                case TNBLUnits.eNBLUnitID.kNBL_UnitIDnone:
                    return MeasurementUnitType.kNBL_UnitIDNone;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDNTUSM:
                    return MeasurementUnitType.kNBL_UnitIDNTUSM;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDNTUIS:
                    return MeasurementUnitType.kNBL_UnitIDNTUIS;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDNTUFNU:
                    return MeasurementUnitType.kNBL_UnitIDNTUFNU;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDugl:
                    return MeasurementUnitType.kNBL_UnitIDugl;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDmiU_ml:
                    return MeasurementUnitType.kNBL_UnitIDmiU_ml;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDoxIU_ml:
                    return MeasurementUnitType.kNBL_UnitIDoxIU_ml;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDCumgL:
                    return MeasurementUnitType.kNBL_UnitIDCumgL;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDEarn:
                    return MeasurementUnitType.kNBL_UnitIDEarn;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDFtin:
                    return MeasurementUnitType.kNBL_UnitIDFtin;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDHexane:
                    return MeasurementUnitType.kNBL_UnitIDHexane;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDIOU_ml:
                    return MeasurementUnitType.kNBL_UnitIDIOU_ml;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDKfTU:
                    return MeasurementUnitType.kNBL_UnitIDKfTU;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDKFTU_H:
                    return MeasurementUnitType.kNBL_UnitIDKFTU_H;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDLOXpWv:
                    return MeasurementUnitType.kNBL_UnitIDLOXpWv;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDmgC_L:
                    return MeasurementUnitType.kNBL_UnitIDmgC_L;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDmgN_L:
                    return MeasurementUnitType.kNBL_UnitIDmgN_L;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDmga:
                    return MeasurementUnitType.kNBL_UnitIDmga;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDmgb:
                    return MeasurementUnitType.kNBL_UnitIDmgb;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDmgc:
                    return MeasurementUnitType.kNBL_UnitIDmgc;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDmgd:
                    return MeasurementUnitType.kNBL_UnitIDmgd;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDpCi_mL:
                    return MeasurementUnitType.kNBL_UnitIDpCi_mL;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDppb:
                    return MeasurementUnitType.kNBL_UnitIDppb;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDppm:
                    return MeasurementUnitType.kNBL_UnitIDppm;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDRc:
                    return MeasurementUnitType.kNBL_UnitIDRc;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDRU:
                    return MeasurementUnitType.kNBL_UnitIDRU;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDRU_H:
                    return MeasurementUnitType.kNBL_UnitIDRU_H;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDSDI:
                    return MeasurementUnitType.kNBL_UnitIDSDI;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDST:
                    return MeasurementUnitType.kNBL_UnitIDST;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDT_Hg_mm:
                    return MeasurementUnitType.kNBL_UnitIDT_Hg_mm;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDuC_mL:
                    return MeasurementUnitType.kNBL_UnitIDuC_mL;

                case TNBLUnits.eNBLUnitID.kNBL_UnitIDug_L:
                    return MeasurementUnitType.kNBL_UnitIDug_L;

                // Any device code not listed above, including the device's own error code, becomes
                // model kNBL_UnitIDError instead of throwing. Callers must test for that value to
                // detect an unknown unit.
                default:
                    return MeasurementUnitType.kNBL_UnitIDError;
            }
        }

        /// <summary>
        /// Maps a model unit to the device code to send. Model units with no device counterpart
        /// return device kNBL_UnitIDerror rather than throwing, so a caller writing a unit to the
        /// device has to check for that code first. No case produces galUS: model gallon always
        /// goes out as the plain gallon code.
        /// </summary>
        public static TNBLUnits.eNBLUnitID GetUnitType(MeasurementUnitType value)
        {
            switch (value)
            {
                case MeasurementUnitType.kNBL_UnitIDNone:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDnone;

                case MeasurementUnitType.kNBL_UnitIDgal:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDgal;

                case MeasurementUnitType.kNBL_UnitIDl:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDl;

                case MeasurementUnitType.kNBL_UnitIDml:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDml;

                case MeasurementUnitType.kNBL_UnitIDm3:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDm3;

                // Oz, baeu, mgL, ug_l and ug_mL are model-only units. Each returns the device
                // error code, even though the default branch would give the same result; Oz is
                // separate from Ozfl, which does map.
                case MeasurementUnitType.kNBL_UnitIDOz:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDerror;

                case MeasurementUnitType.kNBL_UnitIDOzfl:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDOzfl;

                case MeasurementUnitType.kNBL_UnitIDbaeu:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDerror;

                case MeasurementUnitType.kNBL_UnitIDdAU:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDdAU;

                case MeasurementUnitType.kNBL_UnitIDdEU:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDdEU;

                case MeasurementUnitType.kNBL_UnitIDdHol:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDdHol;

                case MeasurementUnitType.kNBL_UnitIDeq:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDeq;

                case MeasurementUnitType.kNBL_UnitIDfAU:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDfAU;

                case MeasurementUnitType.kNBL_UnitIDfEU:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDfEU;

                case MeasurementUnitType.kNBL_UnitIDFH:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDFH;

                case MeasurementUnitType.kNBL_UnitIDFAM:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDFAM;

                case MeasurementUnitType.kNBL_UnitIDNTU:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDNTU;

                case MeasurementUnitType.kNBL_UnitIDEBCU:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDEBCU;

                case MeasurementUnitType.kNBL_UnitIDAPHA:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDAPHA;

                case MeasurementUnitType.kNBL_UnitIDNTUEPA:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDNTUEPA;

                case MeasurementUnitType.kNBL_UnitIDNTUSM:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDNTUSM;

                case MeasurementUnitType.kNBL_UnitIDNTUIS:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDNTUIS;

                case MeasurementUnitType.kNBL_UnitIDNTUFNU:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDNTUFNU;

                case MeasurementUnitType.kNBL_UnitIDmgL:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDerror;

                // Watch the case. Lowercase ug_l yields the error code, while kNBL_UnitIDug_L
                // further down and kNBL_UnitIDugl both have real device codes. Picking the wrong
                // one of these similar members quietly produces an error unit.
                case MeasurementUnitType.kNBL_UnitIDug_l:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDerror;

                case MeasurementUnitType.kNBL_UnitIDugl:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDugl;

                case MeasurementUnitType.kNBL_UnitIDmiU_ml:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDmiU_ml;

                case MeasurementUnitType.kNBL_UnitIDoxIU_ml:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDoxIU_ml;

                case MeasurementUnitType.kNBL_UnitIDCumgL:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDCumgL;

                case MeasurementUnitType.kNBL_UnitIDug_mL:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDerror;

                case MeasurementUnitType.kNBL_UnitIDEarn:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDEarn;

                case MeasurementUnitType.kNBL_UnitIDFtin:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDFtin;

                case MeasurementUnitType.kNBL_UnitIDHexane:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDHexane;

                case MeasurementUnitType.kNBL_UnitIDIOU_ml:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDIOU_ml;

                case MeasurementUnitType.kNBL_UnitIDKfTU:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDKfTU;

                case MeasurementUnitType.kNBL_UnitIDKFTU_H:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDKFTU_H;

                case MeasurementUnitType.kNBL_UnitIDLOXpWv:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDLOXpWv;

                case MeasurementUnitType.kNBL_UnitIDmgC_L:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDmgC_L;

                case MeasurementUnitType.kNBL_UnitIDmgN_L:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDmgN_L;

                case MeasurementUnitType.kNBL_UnitIDmga:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDmga;

                case MeasurementUnitType.kNBL_UnitIDmgb:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDmgb;

                case MeasurementUnitType.kNBL_UnitIDmgc:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDmgc;

                case MeasurementUnitType.kNBL_UnitIDmgd:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDmgd;

                case MeasurementUnitType.kNBL_UnitIDpCi_mL:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDpCi_mL;

                case MeasurementUnitType.kNBL_UnitIDppb:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDppb;

                case MeasurementUnitType.kNBL_UnitIDppm:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDppm;

                case MeasurementUnitType.kNBL_UnitIDRc:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDRc;

                case MeasurementUnitType.kNBL_UnitIDRU:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDRU;

                case MeasurementUnitType.kNBL_UnitIDRU_H:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDRU_H;

                case MeasurementUnitType.kNBL_UnitIDSDI:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDSDI;

                case MeasurementUnitType.kNBL_UnitIDST:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDST;

                case MeasurementUnitType.kNBL_UnitIDT_Hg_mm:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDT_Hg_mm;

                case MeasurementUnitType.kNBL_UnitIDuC_mL:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDuC_mL;

                case MeasurementUnitType.kNBL_UnitIDug_L:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDug_L;

                // Catches every other model value, including kNBL_UnitIDError. A model error unit
                // therefore goes out as the device error code, and the error state holds in both
                // directions.
                default:
                    return TNBLUnits.eNBLUnitID.kNBL_UnitIDerror;
            }
        }

        /// <summary>
        /// Binding entry point for the device-to-model direction; parameter and culture are
        /// ignored. The checks run in order, so a null value raises ArgumentNullException before
        /// the target type is examined. A correctly typed but unknown device code does not throw
        /// and comes back as model kNBL_UnitIDError.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            // Exact type equality: a binding whose target property is object, string or
            // MeasurementUnitType? fails here with ArgumentException, even though the result could
            // be assigned to it.
            if (targetType != typeof(MeasurementUnitType))
            {
                throw new ArgumentException("targetType");
            }
            // The boxed value must be the device enum itself. A boxed int, or another enum with
            // the same number, is rejected rather than cast. This check must follow the null test,
            // because calling GetType on null would throw NullReferenceException.
            if (value.GetType() != typeof(TNBLUnits.eNBLUnitID))
            {
                throw new ArgumentException("value");
            }

            return GetUnitType((TNBLUnits.eNBLUnitID)value);

        }
        /// <summary>
        /// Always throws, even though the static model-to-device overload exists. A TwoWay or
        /// OneWayToSource binding with this converter therefore fails when WPF tries to update the
        /// source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }

    /// <summary>
    /// The GetUnitType pair of MeasurementUnitConverter in the extension form its callers use.
    /// </summary>
    public static class MeasurementUnitConverterExtensions
    {
        /// <summary>
        /// The call is qualified with the class name, so it binds to the static overload in
        /// MeasurementUnitConverter and not back to this extension method. Without the qualifier it
        /// would call itself until the stack overflowed.
        /// </summary>
        public static MeasurementUnitType GetUnitType(this TNBLUnits.eNBLUnitID value)
        {
            return MeasurementUnitConverter.GetUnitType(value);
        }

        /// <summary>
        /// Same delegation for the model-to-device direction, so it keeps the error-code fallback
        /// of the static switch.
        /// </summary>
        public static TNBLUnits.eNBLUnitID GetUnitType(this MeasurementUnitType value)
        {
            return MeasurementUnitConverter.GetUnitType(value);
        }
    }
}
