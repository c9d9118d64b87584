/*
 * Holds the string ids of the application's main views, each the prefix MainView_ followed by a
 * view name.
 */
namespace Garlavia.Melmedor.Infrastructure
{
    public static class MainViews
    {
        /// <summary>
        /// Ids for the five sections of ApplicationSectionType, Instrument through ProgramEditor,
        /// in the same order.
        /// </summary>
        public const string InstrumentId = "MainView_Instrument";
        public const string DataId = "MainView_Data";
        public const string ReportsId = "MainView_Reports";
        public const string LogViewerId = "MainView_LogViewer";
        public const string ProgramEditorId = "MainView_ProgramEditor";

        /// <summary>
        /// Ids for views with no section value of their own. InstrumentToolsId is a different
        /// string from InstrumentId, though the section enum gives InstrumentTools the same value
        /// as Instrument.
        /// </summary>
        public const string InstrumentToolsId = "MainView_InstrumentTools";
        public const string SoftwareUpdatesId = "MainView_SoftwareUpdates";
        public const string UserManualsId = "MainView_UserManuals";
        public const string ContactUsId = "MainView_ContactUs";
        public const string AboutId = "MainView_About";
        public const string ImportExportId = "MainView_ImportExport";
        public const string ModemCaptureViewerId = "MainView_ModemCaptureViewer";
    }
}
