/*
 * Defines the fixed set of chart title choices, each pairing a stable key string with a localized
 * display name from the resource class. A static constructor builds the list once, before the
 * type's first use, and publishes it through AllGraphTitleOptions. A caller can bind that list for
 * display and store or compare only the Key.
 */
using System.Collections.Generic;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.Infrastructure.Chart
{
    public class GraphTitleOption
    {
        /// <summary>
        /// Keys are the stored values and stay the same in every UI language, unlike DisplayName.
        /// </summary>
        public const string SiteId = "SiteId";
        public const string Location = "Location";
        public const string DeviceName = "DeviceName";
        public const string Blank = "Blank";
        public const string Custom = "Custom";

        public string Key { get; private set; }

        public string DisplayName { get; private set; }

        public static List<GraphTitleOption> AllGraphTitleOptions { get; private set; }

        /// <summary>
        /// Runs once before any static member is read, so AllGraphTitleOptions is never null when
        /// read. Display names are copied into each option at that moment and are not refreshed
        /// afterwards.
        /// </summary>
        static GraphTitleOption()
        {
            AllGraphTitleOptions = GetAllGraphTitleOptions();
        }

        public GraphTitleOption(string key, string displayName)
        {
            Key = key;
            DisplayName = displayName;
        }

        private static List<GraphTitleOption> GetAllGraphTitleOptions()
        {
            // Five options, one per key constant, in the order callers see them.
            return new List<GraphTitleOption>
                {
                    new GraphTitleOption(SiteId, Resources.Infrastructure_Chart_GraphTitleOption_TitleOption_SiteId_Text),
                    new GraphTitleOption(Location, Resources.Infrastructure_Chart_GraphTitleOption_TitleOption_Location_Text),
                    new GraphTitleOption(DeviceName, Resources.Infrastructure_Chart_GraphTitleOption_TitleOption_DeviceName_Text),
                    new GraphTitleOption(Blank, Resources.Infrastructure_Chart_GraphTitleOption_TitleOption_Blank_Text),
                    new GraphTitleOption(Custom, Resources.Infrastructure_Chart_GraphTitleOption_TitleOption_Custom_Text),
                };
        }

    }
}
