/*
 * Offers the two axis sides, Left and Right, each pairing a lookup key and a localized display
 * name with the C1Chart Near or Far position. The static constructor fills AllAxisPositions first
 * and then indexes it by Key into AxisPositions; that order is required because the dictionary is
 * built by iterating the list.
 */
using System.Collections.Generic;

namespace Garlavia.Melmedor.Infrastructure.Chart
{
    public class AxisPosition
    {
        #region Properties

        public string DisplayName { get; private set; }
        public string Key { get; private set; }
        public C1.WPF.C1Chart.AxisPosition C1AxisPosition { get; private set; }

        public static List<AxisPosition> AllAxisPositions { get; private set; }
        public static Dictionary<string, AxisPosition> AxisPositions { get; set; }

        #endregion

        
        #region Static Fields ...

        public const string Left = "Left";
        public const string Right = "Right";

        #endregion

        #region Constructors...

        /// <summary>
        /// Because the property setters are private, an instance created from outside has null Key
        /// and DisplayName.
        /// </summary>
        public AxisPosition() { }

        static AxisPosition()
        {
            GetAllAxisPositions();
            BuildAxisPositionsDictionary();
        }

        #endregion

        #region Public Methods...

        /// <summary>
        ///   Builds a dictionary of AxisPositions for easier lookup
        /// </summary>
        public static void BuildAxisPositionsDictionary()
        {
            // Replaces any existing dictionary; Add throws ArgumentException if two entries in the
            // list share a Key.
            AxisPositions = new Dictionary<string, AxisPosition>();
            foreach (AxisPosition axisPosition in AllAxisPositions)
            {
                AxisPositions.Add(axisPosition.Key, axisPosition);
            }
        }

        #endregion

        #region Utility methods...

        private static void GetAllAxisPositions()
        {
            AllAxisPositions = new List<AxisPosition>()
            {
                new AxisPosition() { Key = Left, C1AxisPosition = C1.WPF.C1Chart.AxisPosition.Near, DisplayName = Properties.Resources.Infrastructure_Chart_AxisPosition_Left_Text },
                new AxisPosition() { Key = Right, C1AxisPosition = C1.WPF.C1Chart.AxisPosition.Far, DisplayName = Properties.Resources.Infrastructure_Chart_AxisPosition_Right_Text }
            };
        }

        #endregion
    }
}
