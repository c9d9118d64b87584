/*
 * Translates between the UnitType and MeasurementUnitType enumerations in both directions. The two
 * static GetUnitType overloads hold mirrored switch tables, so each of the 43 explicitly paired
 * members comes back unchanged after a round trip. Anything without a case collapses to
 * MeasurementUnitType.Invalid or UnitType.invalid. Convert lets a WPF binding run the
 * UnitType-to-MeasurementUnitType direction after checking the value and the target type. The
 * extension class exposes both overloads as methods called on the enum values themselves.
 */
namespace Garlavia.Melmedor.FS950.Converters
{
    #region Namespace Directives

    using System;
    using System.Globalization;
    using System.Windows.Data;

    using Garlavia.Melmedor.DataModel;

    using Modbus.Garlavia.FS950.Enumerations;

    #endregion

    /// <summary>
    /// The measurement unit converter.
    /// </summary>
    public class MeasurementUnitConverter : IValueConverter
    {
        #region Methods

        /// <summary>
        /// Convert Unit Type.
        /// </summary>
        /// <param name="value">The Unit Type being converted.</param>
        /// <returns>The new Unit Type.</returns>
        public static MeasurementUnitType GetUnitType(UnitType value)
        {
            // Each case pairs a member with its counterpart by hand, and several names differ (Cfs
            // gives CFU, Gps gives GPU, Nm gives TRQ, Lps gives Ls), so the mapping cannot be done
            // by matching names. A member added here needs its mirror case in the other
            // GetUnitType overload, or it will not survive a round trip.
            switch (value)
            {
                // Example: UnitType.AbsPressPsi becomes MeasurementUnitType.PSI, and the reverse
                // overload maps PSI back to AbsPressPsi.
                case UnitType.AbsPressPsi:
                    return MeasurementUnitType.PSI;
                case UnitType.BoltPreload_N:
                    return MeasurementUnitType.BOLT_N;
                case UnitType.BoltPreload_Lb:
                    return MeasurementUnitType.BOLT_LB;
                case UnitType.Cf2:
                    return MeasurementUnitType.CF;
                case UnitType.Cfh:
                    return MeasurementUnitType.CFH;
                case UnitType.Cfs:
                    return MeasurementUnitType.CFU;
                case UnitType.Degc:
                    return MeasurementUnitType.DEGC;
                case UnitType.Degf:
                    return MeasurementUnitType.DEGF;
                case UnitType.Ft:
                    return MeasurementUnitType.FT;
                case UnitType.Ft_sec2:
                    return MeasurementUnitType.SEC2;
                case UnitType.Gal:
                    return MeasurementUnitType.GAL;
                case UnitType.Gph:
                    return MeasurementUnitType.GPH;
                case UnitType.Gpm:
                    return MeasurementUnitType.GPM;
                case UnitType.Gps:
                    return MeasurementUnitType.GPU;
                case UnitType.In:
                    return MeasurementUnitType.IN;
                case UnitType.KiloKgForce_m:
                    return MeasurementUnitType.KMG;
                case UnitType.KiloNewton_m:
                    return MeasurementUnitType.KGM;
                case UnitType.Kpa:
                    return MeasurementUnitType.KPA;
                case UnitType.LbForce_Feet:
                    return MeasurementUnitType.LGF;
                case UnitType.M:
                    return MeasurementUnitType.M;
                case UnitType.M3:
                    return MeasurementUnitType.M3;
                case UnitType.Mg_l:
                    return MeasurementUnitType.MGL;
                case UnitType.Mgh:
                    return MeasurementUnitType.MGPH;
                case UnitType.Mld:
                    return MeasurementUnitType.MLD;
                case UnitType.Mm:
                    return MeasurementUnitType.MM;
                case UnitType.MmH2O:
                    return MeasurementUnitType.MH2O;
                case UnitType.MmHg:
                    return MeasurementUnitType.MMHG;
                case UnitType.Mpa:
                    return MeasurementUnitType.MPA;
                case UnitType.Mgd:
                    return MeasurementUnitType.MGD;
                case UnitType.Nm:
                    return MeasurementUnitType.TRQ;
                case UnitType.NoUnits:
                    return MeasurementUnitType.NU;
                case UnitType.Ohm_m:
                    return MeasurementUnitType.OHMM;
                case UnitType.Percent:
                    return MeasurementUnitType.PCT;
                case UnitType.PS:
                    return MeasurementUnitType.PS;
                case UnitType.s:
                    return MeasurementUnitType.SS;
                case UnitType.kHz:
                    return MeasurementUnitType.KHZ;
                case UnitType.US:
                    return MeasurementUnitType.US;
                case UnitType.Mmcm:
                    return MeasurementUnitType.MMCM;
                case UnitType.scf:
                    return MeasurementUnitType.SCF;
                case UnitType.Fps:
                    return MeasurementUnitType.FPS;
                case UnitType.Mps:
                    return MeasurementUnitType.MPS;
                case UnitType.Lps:
                    return MeasurementUnitType.Ls;
                // UnitType.unknown keeps its own distinct result, UNKNOWN, so it stays apart from
                // the Invalid result that unmapped input gets.
                case UnitType.unknown:
                    return MeasurementUnitType.UNKNOWN;
                // Reached by UnitType.invalid, which has no case here, and by any value outside
                // the listed members, such as an integer cast to UnitType. Both give Invalid,
                // which the reverse overload turns into UnitType.invalid.
                default:
                    return MeasurementUnitType.Invalid;
            }
        }

        /// <summary>
        /// Convert Unit Type
        /// </summary>
        /// <param name="value">The Unit Type being converted.</param>
        /// <returns>The new Unit Type.</returns>
        public static UnitType GetUnitType(MeasurementUnitType value)
        {
            // Inverse of the other overload: every pair listed there appears here reversed. For
            // example, MeasurementUnitType.TRQ gives UnitType.Nm, which the forward overload maps
            // back to TRQ.
            switch (value)
            {
                case MeasurementUnitType.PSI:
                    return UnitType.AbsPressPsi;
                case MeasurementUnitType.BOLT_N:
                    return UnitType.BoltPreload_N;
                case MeasurementUnitType.BOLT_LB:
                    return UnitType.BoltPreload_Lb;
                case MeasurementUnitType.CF:
                    return UnitType.Cf2;
                case MeasurementUnitType.CFH:
                    return UnitType.Cfh;
                case MeasurementUnitType.CFU:
                    return UnitType.Cfs;
                case MeasurementUnitType.DEGC:
                    return UnitType.Degc;
                case MeasurementUnitType.DEGF:
                    return UnitType.Degf;
                case MeasurementUnitType.FT:
                    return UnitType.Ft;
                case MeasurementUnitType.SEC2:
                    return UnitType.Ft_sec2;
                case MeasurementUnitType.GAL:
                    return UnitType.Gal;
                case MeasurementUnitType.GPH:
                    return UnitType.Gph;
                case MeasurementUnitType.GPM:
                    return UnitType.Gpm;
                case MeasurementUnitType.GPU:
                    return UnitType.Gps;
                case MeasurementUnitType.IN:
                    return UnitType.In;
                case MeasurementUnitType.KMG:
                    return UnitType.KiloKgForce_m;
                case MeasurementUnitType.KGM:
                    return UnitType.KiloNewton_m;
                case MeasurementUnitType.TRQ:
                    return UnitType.Nm;
                case MeasurementUnitType.KPA:
                    return UnitType.Kpa;
                case MeasurementUnitType.LGF:
                    return UnitType.LbForce_Feet;
                case MeasurementUnitType.M:
                    return UnitType.M;
                case MeasurementUnitType.M3:
                    return UnitType.M3;
                case MeasurementUnitType.MGL:
                    return UnitType.Mg_l;
                case MeasurementUnitType.MGPH:
                    return UnitType.Mgh;
                case MeasurementUnitType.MLD:
                    return UnitType.Mld;
                case MeasurementUnitType.MM:
                    return UnitType.Mm;
                case MeasurementUnitType.MH2O:
                    return UnitType.MmH2O;
                case MeasurementUnitType.MMHG:
                    return UnitType.MmHg;
                case MeasurementUnitType.MPA:
                    return UnitType.Mpa;
                case MeasurementUnitType.MGD:
                    return UnitType.Mgd;
                case MeasurementUnitType.NU:
                    return UnitType.NoUnits;
                case MeasurementUnitType.OHMM:
                    return UnitType.Ohm_m;
                case MeasurementUnitType.PCT:
                    return UnitType.Percent;
                case MeasurementUnitType.PS:
                    return UnitType.PS;
                case MeasurementUnitType.SS:
                    return UnitType.s;
                case MeasurementUnitType.KHZ:
                    return UnitType.kHz;
                case MeasurementUnitType.US:
                    return UnitType.US;
                case MeasurementUnitType.MMCM:
                    return UnitType.Mmcm;
                case MeasurementUnitType.SCF:
                    return UnitType.scf;
                case MeasurementUnitType.FPS:
                    return UnitType.Fps;
                case MeasurementUnitType.MPS:
                    return UnitType.Mps;
                case MeasurementUnitType.Ls:
                    return UnitType.Lps;
                case MeasurementUnitType.UNKNOWN:
                    return UnitType.unknown;
                // Invalid shares the default branch, so the forward overload's Invalid result and
                // any unlisted value both land on UnitType.invalid.
                case MeasurementUnitType.Invalid:
                default:
                    return UnitType.invalid;
            }
        }

        /// <summary>
        /// Binding entry point for the UnitType-to-MeasurementUnitType direction only; parameter
        /// and culture are not used.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The null test must come first, because the type check below calls value.GetType().
            // On null that call would throw a NullReferenceException instead of the
            // ArgumentNullException thrown here.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // The target must be exactly MeasurementUnitType. A binding whose target property is
            // object or a nullable MeasurementUnitType fails this equality test and throws.
            if (targetType != typeof(MeasurementUnitType))
            {
                throw new ArgumentException("targetType");
            }

            // A boxed enum reports its own enum type from GetType(), so only a boxed UnitType
            // passes. An int or string holding the same value is rejected rather than converted.
            if (value.GetType() != typeof(UnitType))
            {
                throw new ArgumentException("value");
            }

            // The unboxing cast selects the UnitType overload, and the enum result is boxed back
            // to object for the binding.
            return GetUnitType((UnitType)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }

    /// <summary>
    /// The GetUnitType pair of MeasurementUnitConverter in the extension form its callers use.
    /// </summary>
    public static class MeasurementUnitConverterExtensions
    {
        /// <summary>
        /// Calling through the class name binds to the static overload whose parameter type
        /// matches, so this forwards the call instead of calling itself again.
        /// </summary>
        public static MeasurementUnitType GetUnitType(this UnitType value)
        {
            return MeasurementUnitConverter.GetUnitType(value);
        }

        /// <summary>
        /// Same forwarding for the reverse direction: MeasurementUnitType.Ls.GetUnitType() yields
        /// UnitType.Lps.
        /// </summary>
        public static UnitType GetUnitType(this MeasurementUnitType value)
        {
            return MeasurementUnitConverter.GetUnitType(value);
        }
    }
}
