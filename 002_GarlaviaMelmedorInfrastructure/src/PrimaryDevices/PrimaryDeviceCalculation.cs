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
    /// dimensions are in one length unit (feet), velocity in that unit per second, flow in that
    /// unit cubed per second.
    /// </summary>
    public interface IPrimaryDevice
    {
        bool IsValid { get; }

        void Initialize(ITableBase table);

        void Initialize(double arg1, double arg2, double arg3, double arg4, double arg5);

        PrimaryDeviceStatusType CalculateFlow(out double flow, float level, float velocity);
    }

    /// <summary>
    /// A data table over levels evenly spaced from 0 to MaxHeight, one level per row set.
    /// </summary>
    public interface ITableBase
    {
        bool IsValid { get; }

        double CalculateFlow(float level, float velocity);
    }

    /// <summary>
    /// Area-velocity device of a circular pipe; the first argument is the diameter. A level above
    /// the diameter counts as a full pipe.
    /// </summary>
    public class AreaVelCirc : IPrimaryDevice
    {
        private double _diameter;

        public bool IsValid
        {
            get { return _diameter > 0; }
        }

        public void Initialize(ITableBase table)
        {
            throw new NotSupportedException("A circular pipe takes no table.");
        }

        public void Initialize(double arg1, double arg2, double arg3, double arg4, double arg5)
        {
            _diameter = arg1;
        }

        public PrimaryDeviceStatusType CalculateFlow(out double flow, float level, float velocity)
        {
            flow = 0;
            if (!IsValid)
            {
                return PrimaryDeviceStatusType.Error;
            }

            // Wetted area of the circular segment below the level: r^2 (theta - sin theta) / 2,
            // theta being the angle the water surface subtends at the centre.
            double r = _diameter / 2;
            double h = Math.Max(0, Math.Min(level, _diameter));
            double theta = 2 * Math.Acos((r - h) / r);
            flow = r * r * (theta - Math.Sin(theta)) / 2 * velocity;
            return PrimaryDeviceStatusType.Success;
        }
    }

    /// <summary>
    /// Area-velocity device of a rectangular channel; the first argument is the width, the
    /// second the height (0: open channel, no cap on the level).
    /// </summary>
    public class AreaVelRect : IPrimaryDevice
    {
        private double _width;
        private double _height;

        public bool IsValid
        {
            get { return _width > 0 && _height >= 0; }
        }

        public void Initialize(ITableBase table)
        {
            throw new NotSupportedException("A rectangular channel takes no table.");
        }

        public void Initialize(double arg1, double arg2, double arg3, double arg4, double arg5)
        {
            _width = arg1;
            _height = arg2;
        }

        public PrimaryDeviceStatusType CalculateFlow(out double flow, float level, float velocity)
        {
            flow = 0;
            if (!IsValid)
            {
                return PrimaryDeviceStatusType.Error;
            }

            double h = Math.Max(0, _height > 0 ? Math.Min(level, _height) : level);
            flow = _width * h * velocity;
            return PrimaryDeviceStatusType.Success;
        }
    }

    /// <summary>
    /// A device given by a table (head-flow or level-area).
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

            flow = _table.CalculateFlow(level, velocity);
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
                case PrimaryDeviceType.None:
                case PrimaryDeviceType.UniversalHeadTable:
                case PrimaryDeviceType.HeadFlowTable:
                case PrimaryDeviceType.HeadFlow3TableProfile:
                case PrimaryDeviceType.HeadArea:
                case PrimaryDeviceType.AVLevelArea:
                case PrimaryDeviceType.Data_Defined_Based_on_Level:
                case PrimaryDeviceType.Level_Velocity_Table:
                    return new TablePrimaryDevice();
                default:
                    throw new ArgumentOutOfRangeException("primaryDeviceId", primaryDeviceId, "No flow calculation for this primary device.");
            }
        }
    }
}
