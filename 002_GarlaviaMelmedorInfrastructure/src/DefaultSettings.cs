using System;
using System.IO;

namespace Garlavia.Melmedor.Infrastructure
{
    /// <summary>
    /// Default folders and file names of the application. The application settings and the log go
    /// to the user's local application data; data files and program settings to the user's
    /// documents. Callers create the folders they need.
    /// </summary>
    public static class DefaultSettings
    {
        private const string CompanyFolderName = "Garlavia";
        private const string ApplicationFolderName = "FSDataDesktop";

        /// <summary>
        /// The folder the program runs from.
        /// </summary>
        public static string GetApplicationFolder()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        public static string GetDefaultApplicationLogFolder()
        {
            return Path.Combine(GetApplicationDataFolder(), "Logs");
        }

        public static string GetDefaultApplicationLogFileName()
        {
            return ApplicationFolderName + ".log";
        }

        /// <summary>
        /// Full path of the application settings file.
        /// </summary>
        public static string GetDefaultApplicationSettingsFile()
        {
            return Path.Combine(GetApplicationDataFolder(), "ApplicationSettings.xml");
        }

        public static string GetDefaultDataFolder()
        {
            return Path.Combine(GetDocumentsFolder(), "Data");
        }

        public static string GetDefaultProgramSettingsFolder()
        {
            return Path.Combine(GetDocumentsFolder(), "ProgramSettings");
        }

        public static string GetDefaultSettingsFolder()
        {
            return Path.Combine(GetDocumentsFolder(), "Settings");
        }

        private static string GetApplicationDataFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), CompanyFolderName, ApplicationFolderName);
        }

        private static string GetDocumentsFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), CompanyFolderName, ApplicationFolderName);
        }
    }
}
