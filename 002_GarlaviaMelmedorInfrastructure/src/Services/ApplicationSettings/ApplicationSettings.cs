/*
 * Keeps string settings in a serializable dictionary that is loaded from and saved to an XML file.
 * Construction loads the file, then adds any missing default keys and writes the file back only if
 * it added one. The indexer, Clear and DeleteSetting change only memory, and nothing reaches disk
 * until SaveSettings. The class is exported as a shared MEF part, so importers in one container
 * get one instance.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Practices.Prism.Logging;

namespace Garlavia.Melmedor.Infrastructure.Services.ApplicationSettings
{
    /// <summary>
    /// Implementation of the application settings service.
    /// </summary>
    [Export(typeof (IApplicationSettings))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ApplicationSettings : IApplicationSettings
    {
        /// <summary>
        /// Replaced by a new instance on each load, whether read from the file or created after a
        /// failure.
        /// </summary>
        private SerializableDictionary<string, string> _settings = new SerializableDictionary<string, string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationSettings"/> class.
        /// </summary>
        /// <param name="logger">Used to log details about reading the settings file.</param>
        [ImportingConstructor]
        public ApplicationSettings(ILoggerFacade logger)
        {
            this.Logger = logger;
            // LoadSettings must run first, or the defaults would be added to an empty set and the
            // save would overwrite the existing file.
            this.LoadSettings();
            this.ValidateDefaultSettings();
        }

        /// <summary>
        /// Gets or sets the application logger.
        /// </summary>
        private ILoggerFacade Logger { get; set; }

        /// <summary>
        /// Gets or sets the value of a specific settings.
        /// </summary>
        /// <param name="settingName">The settings name.</param>
        /// <returns>
        /// The value of the setting, or <see langword="null"/> if the value is missing.
        /// </returns>
        public string this[string settingName]
        {
            get
            {
                string value;
                // A missing name gives null instead of throwing; the setter adds or overwrites.
                if (!this._settings.TryGetValue(settingName, out value))
                    return null;

                return value;
            }

            set
            {
                this._settings[settingName] = value;
            }
        }

        /// <summary>
        /// Defaults are "1" for ApplicationFirstRun and ToolTipMessageOption and "0" for the two
        /// startup keys; existing values are kept whatever they hold.
        /// </summary>
        private void ValidateDefaultSettings()
        {
            bool isChanged = false;
            if (!this.SettingExists("ApplicationFirstRun"))
            {
                this["ApplicationFirstRun"] = "1";
                isChanged = true;
            }
            if (!this.SettingExists("ApplicationSettingStartupOption"))
            {
                this["ApplicationSettingStartupOption"] = string.Format("{0}", 0);
                isChanged = true;
            }
            if (!this.SettingExists("ApplicationSettingStartupSection"))
            {
                this["ApplicationSettingStartupSection"] = string.Format("{0}", 0);
                isChanged = true;
            }
            if (!this.SettingExists("ToolTipMessageOption"))
            {
                this["ToolTipMessageOption"] = string.Format("{0}", 1);
                isChanged = true;
            }
            if (isChanged) {
                this.SaveSettings();
            }
        }

        public void Clear()
        {
            this._settings.Clear();
        }

        private static string GetSettingsFilename()
        {
            // Creates the settings folder if needed, so both load and save can open the file
            // there.
            var settingFilePath = DefaultSettings.GetDefaultApplicationSettingsFile();
            var settingFolderPath = Path.GetDirectoryName(settingFilePath);
            if (!Directory.Exists(settingFolderPath))
            {
                Directory.CreateDirectory(settingFolderPath);
            }
            return settingFilePath;
        }

        public void LoadSettings()
        {
            this.Clear();

            // Declared outside the try so the catch can log it; it stays empty if resolving the
            // path itself failed.
            string filename = string.Empty;
            try
            {
                filename = GetSettingsFilename();
                if (!File.Exists(filename))
                {
                    // No file leaves an empty set; the constructor's default check then adds every
                    // default and creates the file.
                    return;
                }

                var settingsSerializer = new XmlSerializer(typeof(SerializableDictionary<string, string>));
                using (var fileSteam = new FileStream(filename, FileMode.Open))
                {
                    this._settings = (SerializableDictionary<string, string>)settingsSerializer.Deserialize(fileSteam);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including malformed XML, leaves an empty set; when this runs from
                // the constructor, the defaults are then saved over the old file.
                this.Logger.Log("An exception was thrown while loading the settings file: " + filename, Category.Warn, Priority.High);
                this.Logger.Log(ex.ToString(), Category.Exception, Priority.High);
                this.Logger.Log("Settings file will be recreated - old settings will be lost.", Category.Warn, Priority.High);

                this._settings = new SerializableDictionary<string, string>();
            }
        }

        public void SaveSettings()
        {
            // FileMode.Create truncates an existing file, FileShare.None keeps other openers out
            // while writing, and WriteThrough writes past the system cache; errors are not caught
            // here and reach the caller.
            using (var fileSteam = new FileStream(GetSettingsFilename(), FileMode.Create, FileAccess.Write, FileShare.None, 4096, FileOptions.WriteThrough))
            using (var writer = new StreamWriter(fileSteam))
            {
                var settingsSerializer = new XmlSerializer(typeof(SerializableDictionary<string, string>));
                settingsSerializer.Serialize(writer, this._settings);
            }
        }

        public bool SettingExists(string settingsName)
        {
            return this._settings.ContainsKey(settingsName);
        }

        public void DeleteSetting(string settingName)
        {
            this._settings.Remove(settingName);
        }
    }
}
