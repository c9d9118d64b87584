/*
 * Stores the main window's left, top, width, height and state as invariant-culture text under five
 * keys in IApplicationSettings. The parameterless constructor reads each key on its own, so one
 * missing or unparseable value falls back to its default (0, 0, 1024, 768, Normal) without
 * affecting the others. The second constructor captures values supplied by the caller, and Save
 * writes all five and then calls SaveSettings once.
 */
using System.Globalization;
using System.Windows;
using Garlavia.Melmedor.Infrastructure.Services.ApplicationSettings;
using Microsoft.Practices.ServiceLocation;

namespace FSDataDesktop
{
    /// <summary>
    /// The main window's last place, size and state, kept in the application settings file.
    /// </summary>
    public class WindowSizePreferences
    {
        private const string LeftKey = "WindowLeft";
        private const string TopKey = "WindowTop";
        private const string WidthKey = "WindowWidth";
        private const string HeightKey = "WindowHeight";
        private const string StateKey = "WindowState";

        /// <summary>
        /// Loads the saved values; a value never saved gets the default size at the top left.
        /// </summary>
        public WindowSizePreferences()
        {
            var settings = ServiceLocator.Current.GetInstance<IApplicationSettings>();
            WindowLeft = Read(settings, LeftKey, 0);
            WindowTop = Read(settings, TopKey, 0);
            WindowWidth = Read(settings, WidthKey, 1024);
            WindowHeight = Read(settings, HeightKey, 768);
            // The state is stored as an integer but read as a double and cast back; for example a
            // stored "2" reads as 2.0 and becomes WindowState.Maximized.
            WindowState = (WindowState)(int)Read(settings, StateKey, (int)WindowState.Normal);
        }

        public WindowSizePreferences(double left, double top, double width, double height, WindowState windowState)
        {
            WindowLeft = left;
            WindowTop = top;
            WindowWidth = width;
            WindowHeight = height;
            WindowState = windowState;
        }

        public double WindowLeft { get; private set; }

        public double WindowTop { get; private set; }

        public double WindowWidth { get; private set; }

        public double WindowHeight { get; private set; }

        public WindowState WindowState { get; private set; }

        public void Save()
        {
            var settings = ServiceLocator.Current.GetInstance<IApplicationSettings>();
            settings[LeftKey] = WindowLeft.ToString(CultureInfo.InvariantCulture);
            settings[TopKey] = WindowTop.ToString(CultureInfo.InvariantCulture);
            settings[WidthKey] = WindowWidth.ToString(CultureInfo.InvariantCulture);
            settings[HeightKey] = WindowHeight.ToString(CultureInfo.InvariantCulture);
            // The state goes out as its integer value, the form the constructor's cast expects
            // when reading it back.
            settings[StateKey] = ((int)WindowState).ToString(CultureInfo.InvariantCulture);
            // Called once after all five keys are set, so they are persisted together.
            settings.SaveSettings();
        }

        private static double Read(IApplicationSettings settings, string key, double defaultValue)
        {
            double value;
            // Invariant culture means "1024.5" parses the same in any locale; NumberStyles.Float
            // accepts a sign, a decimal point and an exponent but no thousands separators, so
            // "1,024" falls back to the default.
            return settings.SettingExists(key) && double.TryParse(settings[key], NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }
    }
}
