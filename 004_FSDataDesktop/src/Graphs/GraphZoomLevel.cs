/*
 * Defines the fixed set of time spans a graph can be zoomed to, each with a localized display
 * name, plus one custom entry with no span. The static constructor builds the list once and picks
 * its last entry as the custom level.
 */
using System;
using System.Collections.Generic;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace FSDataDesktop.Graphs
{
    public class GraphZoomLevel
    {
        public static IList<GraphZoomLevel> AllGraphZoomLevels { get; private set; }
        public static GraphZoomLevel CustomGraphZoomLevel;
        /// <summary>
        /// Null marks the custom level, which has no fixed duration.
        /// </summary>
        public TimeSpan? TimeSpan { get; private set; }
        public string DisplayName { get; private set; }

        static GraphZoomLevel()
        {
            // The list must be built before the next line reads its last element, and the custom
            // entry must stay last for CustomGraphZoomLevel to point at it.
            AllGraphZoomLevels = GetAllGraphZoomLevels();
            CustomGraphZoomLevel = AllGraphZoomLevels[AllGraphZoomLevels.Count - 1];
        }

        public GraphZoomLevel(string displayName, TimeSpan? timeSpan)
        {
            DisplayName = displayName;
            TimeSpan = timeSpan;
        }
        /// <summary>
        /// Each call returns a new list of new instances; because the class does not override
        /// Equals, only entries from AllGraphZoomLevels compare equal to CustomGraphZoomLevel.
        /// </summary>
        public static IList<GraphZoomLevel> GetAllGraphZoomLevels()
        {
            // Entries run from shortest to longest span; a month is counted as 30 days, so 2
            // months is 60 days and 6 months is 180 days.
            return new List<GraphZoomLevel>
            {
                new GraphZoomLevel(Resources.FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_15Minutes, System.TimeSpan.FromMinutes(15)),
                new GraphZoomLevel(Resources.FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_30Minutes, System.TimeSpan.FromMinutes(30)),
                new GraphZoomLevel(Resources.FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_1Hour, System.TimeSpan.FromHours(1)),
                new GraphZoomLevel(Resources.FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_3Hours, System.TimeSpan.FromHours(3)),
                new GraphZoomLevel(Resources.FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_6Hours, System.TimeSpan.FromHours(6)),
                new GraphZoomLevel(Resources.FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_12Hours, System.TimeSpan.FromHours(12)),
                new GraphZoomLevel(Resources.FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_1Day, System.TimeSpan.FromDays(1)),
                new GraphZoomLevel(Resources.FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_2Days, System.TimeSpan.FromDays(2)),
                new GraphZoomLevel(Resources.FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_1Week, System.TimeSpan.FromDays(7)),
                new GraphZoomLevel(Resources.FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_2Weeks, System.TimeSpan.FromDays(14)),
                new GraphZoomLevel(Resources.FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_1Month, System.TimeSpan.FromDays(30)),
                new GraphZoomLevel(Resources.FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_2Months, System.TimeSpan.FromDays(60)),
                new GraphZoomLevel(Resources.FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_6Months, System.TimeSpan.FromDays(180)),
                new GraphZoomLevel(Resources.FSDataDesktop_Graphs_GraphZoomLevel_GraphZoom_Custom, null)
            };
        }
    }
}
