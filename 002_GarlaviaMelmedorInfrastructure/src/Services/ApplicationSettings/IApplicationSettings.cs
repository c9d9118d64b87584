/*
 * A store of string settings indexed by name. It can load and save, check whether a setting
 * exists, delete one setting, or clear them all.
 */
using System.Windows;

namespace Garlavia.Melmedor.Infrastructure.Services.ApplicationSettings
{
    public interface IApplicationSettings
    {
        string this[string settingName] { get; set; }
        void Clear();
        void LoadSettings();
        void SaveSettings();
        bool SettingExists(string settingsName);
        void DeleteSetting(string settingName);
    }

}
