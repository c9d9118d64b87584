// Replaces the flow calculation of the maker's primary-device library (assembly Garlavia.Melmedor.PrimaryDevice), which is not
// available: the devices that the FloTote setup wizards' SetupComplete pages get from PrimaryDeviceCreator to turn the measured
// level and velocity into a flow. Written from those callers: level and device lengths in inches (the wizards' level base unit),
// angles in degrees, velocity in feet per second, flow in US gallons per minute (the FL900 page converts it from gpm to L/s).
using System;
using System.Collections.Generic;

namespace Garlavia.Melmedor.PrimaryDevice
{
    /// <summary>
    /// Result of a flow calculation. Failure is another name of Error.
    /// </summary>
    public enum PrimaryDeviceStatusType
    {
        Success = 0,
        Error = 1,
        Failure = Error,
    }

    /// <summary>
    /// A primary device that turns a level and a velocity into a flow. Level and the device
    /// lengths are in inches, angles in degrees, velocity in feet per second, flow in US gallons
    /// per minute.
    /// </summary>
    public interface IPrimaryDevice
    {
        bool IsValid { get; }

        void Initialize(ITableBase table);

        void Initialize(double arg1, double arg2, double arg3, double arg4, double arg5);

        PrimaryDeviceStatusType CalculateFlow(out double flow, float level, float velocity);
    }

    /// <summary>
    /// A data table over levels evenly spaced from 0 to MaxHeight, one level per row set. Areas
    /// are in square feet and flows in cubic feet per second (the modules' base units).
    /// </summary>
    public interface ITableBase
    {
        bool IsValid { get; }

        double CalculateFlow(float level, float velocity);
    }

    /// <summary>
    /// Common part of the devices given by their arguments: the flow is worked out in feet and
    /// cubic feet per second and given in gallons per minute; a negative level counts as 0.
    /// </summary>
    public abstract class DimensionedDevice : IPrimaryDevice
    {
        /// <summary>US gallons per minute in one cubic foot per second (a gallon is 231 cubic inches).</summary>
        internal const double GpmPerCfs = 60 * 1728.0 / 231;

        /// <summary>Acceleration of gravity, feet per second squared.</summary>
        protected const double Gravity = 32.174;

        protected double Arg1;
        protected double Arg2;
        protected double Arg3;

        public abstract bool IsValid { get; }

        public void Initialize(ITableBase table)
        {
            throw new NotSupportedException("A device given by its dimensions takes no table.");
        }

        public void Initialize(double arg1, double arg2, double arg3, double arg4, double arg5)
        {
            Arg1 = arg1;
            Arg2 = arg2;
            Arg3 = arg3;
        }

        public PrimaryDeviceStatusType CalculateFlow(out double flow, float level, float velocity)
        {
            flow = 0;
            if (!IsValid)
            {
                return PrimaryDeviceStatusType.Error;
            }

            flow = Cfs(Feet(Math.Max(0, level)), velocity) * GpmPerCfs;
            return PrimaryDeviceStatusType.Success;
        }

        /// <summary>
        /// The flow in cubic feet per second at the level (feet, not negative) and the velocity
        /// (feet per second).
        /// </summary>
        protected abstract double Cfs(double level, double velocity);

        protected static double Feet(double inches)
        {
            return inches / 12;
        }

        /// <summary>
        /// Area of the segment of a circle of radius r below a chord at height h above its bottom:
        /// r^2 (theta - sin theta) / 2, theta being the angle the chord subtends at the centre.
        /// </summary>
        protected static double CircularSegment(double r, double h)
        {
            double theta = 2 * Math.Acos((r - Math.Min(h, 2 * r)) / r);
            return r * r * (theta - Math.Sin(theta)) / 2;
        }
    }

    /// <summary>
    /// Area-velocity device of a circular pipe; the first argument is the diameter. A level above
    /// the diameter counts as a full pipe.
    /// </summary>
    public class AreaVelCirc : DimensionedDevice
    {
        public override bool IsValid
        {
            get { return Arg1 > 0; }
        }

        protected override double Cfs(double level, double velocity)
        {
            return CircularSegment(Feet(Arg1) / 2, level) * velocity;
        }
    }

    /// <summary>
    /// Area-velocity device of a rectangular channel; the first argument is the width, the
    /// second the height (0: open channel, no cap on the level).
    /// </summary>
    public class AreaVelRect : DimensionedDevice
    {
        public override bool IsValid
        {
            get { return Arg1 > 0 && Arg2 >= 0; }
        }

        protected override double Cfs(double level, double velocity)
        {
            return Feet(Arg1) * (Arg2 > 0 ? Math.Min(level, Feet(Arg2)) : level) * velocity;
        }
    }

    /// <summary>
    /// Area-velocity device of a symmetric trapezoidal channel, with the arguments as the FL900's
    /// AvTrapViewModel keeps them: bottom width, height, top width. The width grows evenly from
    /// the bottom to the top; a level above the height counts as full.
    /// </summary>
    public class AreaVelTrap : DimensionedDevice
    {
        public override bool IsValid
        {
            get { return Arg1 >= 0 && Arg2 > 0 && Arg3 >= 0 && Arg1 + Arg3 > 0; }
        }

        protected override double Cfs(double level, double velocity)
        {
            double bottom = Feet(Arg1);
            double height = Feet(Arg2);
            double h = Math.Min(level, height);
            return (bottom * h + (Feet(Arg3) - bottom) * h * h / (2 * height)) * velocity;
        }
    }

    /// <summary>
    /// Area-velocity device of a U-shaped channel: a semicircular bottom of the first argument's
    /// diameter under upright walls, up to the second argument's height (a level above it counts
    /// as full).
    /// </summary>
    public class AreaVelUShape : DimensionedDevice
    {
        public override bool IsValid
        {
            get { return Arg1 > 0 && Arg2 > 0; }
        }

        protected override double Cfs(double level, double velocity)
        {
            double r = Feet(Arg1) / 2;
            double h = Math.Min(level, Feet(Arg2));
            double area = h <= r ? CircularSegment(r, h) : (Math.PI * r * r / 2) + (2 * r * (h - r));
            return area * velocity;
        }
    }

    /// <summary>
    /// Rectangular-throated flume by the BS 3680-4C (ISO 4359) rating, Q = (2/3)^1.5 g^0.5 Cd Cv b
    /// h^1.5, h the head upstream: Cd = (1 - 0.006 L/b)(1 - 0.003 L/h)^1.5 for the boundary layer of
    /// a throat of length L, Cv = (H/h)^1.5 for the approach velocity V = Q/(B h) in a channel of
    /// width B (H = h + V^2/2g). Arguments as the FL900's FlumeBritRectViewModel keeps them: throat
    /// width b, channel width B, throat length L.
    /// </summary>
    public class FlumeBritRect : DimensionedDevice
    {
        public override bool IsValid
        {
            get { return Arg1 > 0 && Arg2 > Arg1 && Arg3 >= 0; }
        }

        protected override double Cfs(double level, double velocity)
        {
            return Rating(level, Feet(Arg1), Feet(Arg2), Feet(Arg3));
        }

        /// <summary>
        /// The rating in feet; a channel width of 0 leaves out the approach velocity, a throat
        /// length of 0 the boundary layer.
        /// </summary>
        internal static double Rating(double h, double b, double channelWidth, double throatLength)
        {
            if (h <= 0)
            {
                return 0;
            }

            double cd = (1 - 0.006 * throatLength / b) * Math.Pow(Math.Max(0, 1 - 0.003 * throatLength / h), 1.5);
            double q0 = Math.Pow(2.0 / 3, 1.5) * Math.Sqrt(Gravity) * cd * b * Math.Pow(h, 1.5);
            double q = q0;
            for (int i = 0; channelWidth > 0 && i < 20; i++)
            {
                double v = q / (channelWidth * h);
                q = q0 * Math.Pow(1 + v * v / (2 * Gravity * h), 1.5);
            }

            return q;
        }
    }

    /// <summary>
    /// San Dimas flume: a rectangular throat whose sloping floor keeps it clear of debris, rated
    /// as a critical-depth rectangular control, Q = (2/3)^1.5 g^0.5 b h^1.5 (3.09 b h^1.5 in feet).
    /// The argument is the throat width b.
    /// </summary>
    public class FlumeSanDimas : DimensionedDevice
    {
        public override bool IsValid
        {
            get { return Arg1 > 0; }
        }

        protected override double Cfs(double level, double velocity)
        {
            return FlumeBritRect.Rating(level, Feet(Arg1), 0, 0);
        }
    }

    /// <summary>
    /// Sharp-crested rectangular weir by Francis's formula, Q = 3.33 (L - 0.1 n h) h^1.5 in feet,
    /// with n end contractions: 2 for the contracted weir, 0 for the suppressed (non-contracted)
    /// one. The argument is the crest length L.
    /// </summary>
    public class WeirRect : DimensionedDevice
    {
        private readonly int _contractions;

        public WeirRect(int contractions)
        {
            _contractions = contractions;
        }

        public override bool IsValid
        {
            get { return Arg1 > 0; }
        }

        protected override double Cfs(double level, double velocity)
        {
            return 3.33 * Math.Max(0, Feet(Arg1) - (0.1 * _contractions * level)) * Math.Pow(level, 1.5);
        }
    }

    /// <summary>
    /// Sharp-crested V-notch weir, Q = Cd 8/15 (2g)^0.5 tan(theta/2) h^2.5 with Cd = 0.58. The
    /// argument is the notch angle theta in degrees.
    /// </summary>
    public class WeirVNotch : DimensionedDevice
    {
        public override bool IsValid
        {
            get { return Arg1 > 0 && Arg1 < 180; }
        }

        protected override double Cfs(double level, double velocity)
        {
            return 0.58 * 8 / 15 * Math.Sqrt(2 * Gravity) * Math.Tan(Arg1 * Math.PI / 360) * Math.Pow(level, 2.5);
        }
    }

    /// <summary>
    /// Thel-Mar weir: a sharp-crested weir plate in a round pipe, taken as a weir whose opening is
    /// the pipe's circle, crest at the invert: Q = Cd (2g)^0.5 integral over 0..h of w(y) (h - y)^0.5
    /// dy, w(y) = 2 (y (D - y))^0.5 the width at height y, Cd = 0.6; a level above the crown counts
    /// as full. The argument is the pipe diameter D.
    /// </summary>
    public class WeirThelMar : DimensionedDevice
    {
        private const int Steps = 200;

        public override bool IsValid
        {
            get { return Arg1 > 0; }
        }

        protected override double Cfs(double level, double velocity)
        {
            double d = Feet(Arg1);
            double h = Math.Min(level, d);
            double sum = 0;
            for (int i = 0; i < Steps; i++)
            {
                double y = (i + 0.5) * h / Steps;
                sum += 2 * Math.Sqrt(y * (d - y)) * Math.Sqrt(h - y);
            }

            return 0.6 * Math.Sqrt(2 * Gravity) * sum * h / Steps;
        }
    }

    /// <summary>
    /// A level-only device: there is no flow, so the calculation returns Error.
    /// </summary>
    public class LevelOnly : IPrimaryDevice
    {
        public bool IsValid
        {
            get { return true; }
        }

        public void Initialize(ITableBase table)
        {
        }

        public void Initialize(double arg1, double arg2, double arg3, double arg4, double arg5)
        {
        }

        public PrimaryDeviceStatusType CalculateFlow(out double flow, float level, float velocity)
        {
            flow = 0;
            return PrimaryDeviceStatusType.Error;
        }
    }

    /// <summary>
    /// A device given by a table (head-flow or level-area); the table's cubic feet per second are
    /// given in gallons per minute.
    /// </summary>
    public class TablePrimaryDevice : IPrimaryDevice
    {
        private ITableBase _table;

        public bool IsValid
        {
            get { return _table != null && _table.IsValid; }
        }

        public void Initialize(ITableBase table)
        {
            _table = table;
        }

        public void Initialize(double arg1, double arg2, double arg3, double arg4, double arg5)
        {
            throw new NotSupportedException("A table device takes a table, not arguments.");
        }

        public PrimaryDeviceStatusType CalculateFlow(out double flow, float level, float velocity)
        {
            flow = 0;
            if (!IsValid)
            {
                return PrimaryDeviceStatusType.Error;
            }

            flow = _table.CalculateFlow(level, velocity) * DimensionedDevice.GpmPerCfs;
            return PrimaryDeviceStatusType.Success;
        }
    }

    /// <summary>
    /// Common part of the tables: rows over evenly spaced levels and linear interpolation.
    /// </summary>
    public abstract class TableBase : ITableBase
    {
        public double MaxHeight { get; set; }

        protected abstract int RowCount { get; }

        public bool IsValid
        {
            get { return MaxHeight > 0 && RowCount > 1; }
        }

        public abstract double CalculateFlow(float level, float velocity);

        /// <summary>
        /// The column's value at the level, linear between the two rows around it; held at the
        /// first and last rows outside 0..MaxHeight.
        /// </summary>
        protected double Interpolate(List<float> column, float level)
        {
            double position = Math.Max(0, level) / (MaxHeight / (RowCount - 1));
            int row = (int)Math.Floor(position);
            if (row >= RowCount - 1)
            {
                return column[RowCount - 1];
            }

            double fraction = position - row;
            return column[row] + (column[row + 1] - column[row]) * fraction;
        }

        protected static void Set(List<float> column, int row, float value)
        {
            while (column.Count <= row)
            {
                column.Add(0);
            }

            column[row] = value;
        }
    }

    /// <summary>
    /// Head-flow table: the flow of each row.
    /// </summary>
    public class TableHeadFlow : TableBase
    {
        private readonly List<float> _flows = new List<float>();

        protected override int RowCount
        {
            get { return _flows.Count; }
        }

        public void SetFlow(int row, float flow)
        {
            Set(_flows, row, flow);
        }

        public override double CalculateFlow(float level, float velocity)
        {
            return Interpolate(_flows, level);
        }
    }

    /// <summary>
    /// Level-area table: the wetted area and a velocity multiplier of each row; flow is area x
    /// velocity x multiplier.
    /// </summary>
    public class TableLevelArea : TableBase
    {
        private readonly List<float> _areas = new List<float>();
        private readonly List<float> _multipliers = new List<float>();

        protected override int RowCount
        {
            get { return Math.Min(_areas.Count, _multipliers.Count); }
        }

        public void SetArea(int row, float area)
        {
            Set(_areas, row, area);
        }

        public void SetVelocityMultiplier(int row, float multiplier)
        {
            Set(_multipliers, row, multiplier);
        }

        public override double CalculateFlow(float level, float velocity)
        {
            return Interpolate(_areas, level) * Interpolate(_multipliers, level) * velocity;
        }
    }

    public static class PrimaryDeviceCreator
    {
        /// <summary>
        /// The device that calculates flow for a PrimaryDeviceType number; throws for a type with
        /// no calculation here.
        /// </summary>
        public static IPrimaryDevice CreatePrimaryDevice(int primaryDeviceId)
        {
            switch ((PrimaryDeviceType)primaryDeviceId)
            {
                case PrimaryDeviceType.AreaVelCirc:
                case PrimaryDeviceType.AreaVelocityCircular:
                case PrimaryDeviceType.CircularPipe:
                    return new AreaVelCirc();
                case PrimaryDeviceType.AreaVelRect:
                case PrimaryDeviceType.AreaVelocityRectangular:
                case PrimaryDeviceType.Rectangular:
                case PrimaryDeviceType.RectCpSemicircularBottom:
                    return new AreaVelRect();
                case PrimaryDeviceType.AreaVelocityTrapezoidal:
                    return new AreaVelTrap();
                case PrimaryDeviceType.AreaVelocityUShape:
                    return new AreaVelUShape();
                case PrimaryDeviceType.FlumeBritishRectangular:
                    return new FlumeBritRect();
                case PrimaryDeviceType.FlumeSanDimas:
                    return new FlumeSanDimas();
                case PrimaryDeviceType.WeirContractedRectangular:
                    return new WeirRect(2);
                case PrimaryDeviceType.WeirNonContractedRectangular:
                    return new WeirRect(0);
                case PrimaryDeviceType.WeirThelMar:
                    return new WeirThelMar();
                case PrimaryDeviceType.WeirVNotch:
                    return new WeirVNotch();
                case PrimaryDeviceType.LevelOnlyStd:
                    return new LevelOnly();
                case PrimaryDeviceType.None:
                case PrimaryDeviceType.UniversalHeadTable:
                case PrimaryDeviceType.HeadFlowTable:
                case PrimaryDeviceType.HeadFlow3TableProfile:
                case PrimaryDeviceType.HeadArea:
                case PrimaryDeviceType.Data_Defined_Based_on_Level:
                case PrimaryDeviceType.Level_Velocity_Table:
                    return new TablePrimaryDevice();
                default:
                    throw new ArgumentOutOfRangeException("primaryDeviceId", primaryDeviceId, "No flow calculation for this primary device.");
            }
        }
    }
}
