using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Interop;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.ApplicationSettings;
using Microsoft.Practices.ServiceLocation;

namespace FSDataDesktop
{
    [Export]
    public partial class MainWindow : Window
    {
        //The _firstRun variable is used to launch the SettingsDialog only once when the application is started.
        private bool _firstRun = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindow"/> class.
        /// </summary>
        public MainWindow()
        {
           InitializeComponent();
        }

        private void MainWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Load with the last saved position/size/state.
            var winSizeSettings = new WindowSizePreferences();
            // Size, position and state are applied on Loaded, so the window may first appear at
            // its default size before moving.
            Height = winSizeSettings.WindowHeight;
            Width = winSizeSettings.WindowWidth;
            Top = winSizeSettings.WindowTop;
            Left = winSizeSettings.WindowLeft;
            WindowState = winSizeSettings.WindowState;
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // ContentRendered can fire more than once; this flag limits the first-run check to the
            // first render in this session.
            if (_firstRun)
            {
                _firstRun = false;

                // The application is launched for the first time - show the Settings Dialog.
                var settings = ServiceLocator.Current.GetInstance<IApplicationSettings>();

                if (settings["ApplicationFirstRun"] == "1")
                {
                    // The flag is cleared and saved before the dialog opens, so closing or failing
                    // inside the dialog does not show it again on the next launch.
                    settings["ApplicationFirstRun"] = "0";
                    settings.SaveSettings();

                    ServiceLocator.Current.GetInstance<IApplicationDialogService>()
                                  .ShowSettingsDialog(Application.Current.MainWindow);
                }
            }
        }

        private void MainWindow_OnSourceInitialized(object sender, EventArgs e)
        {
            // Version 6 and above are Vista or later; earlier systems lack
            // RegisterApplicationRestart, so no hook or registration is made.
            if (Environment.OSVersion.Version.Major < 6)
                return;

            // Restart Manager requires Windows Vista.
            var hwnd = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);

            if (hwnd != null)
                hwnd.AddHook(WndProc);

            // With these restrictions Windows restarts the shell with the "/restart" argument only
            // for cases such as updates or hangs, not after a crash or a reboot.
            RestartManager.RegisterForRestart(RestartManager.RestartRestrictions.NotOnCrash |
                                              RestartManager.RestartRestrictions.NotOnReboot);
        }

        private void MainWindow_OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Save the Window's Position/Size/State
            var winSizeSettings = new WindowSizePreferences(Left, Top, Width, Height, WindowState);
            // Size, position and state are saved before the version check, so they are stored on
            // every OS.
            winSizeSettings.Save();

            if (Environment.OSVersion.Version.Major < 6)
                return;

            // Restart Manager requires Windows Vista
            var hwnd = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);

            if (hwnd != null)
                hwnd.RemoveHook(WndProc);
        }

        // IntPtr Hook
        private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            const int wmQueryEndSession = 17;
            const int wmEndSession = 22;

            if ((msg == wmQueryEndSession) || (msg == wmEndSession))
            {
                // An lParam of 1 marks a close requested so a file in use can be replaced, as done
                // by the Restart Manager; other shutdown reasons are left to default handling.
                if (lParam.ToInt64() == 1)
                {
                    // The application is being closed by the Restart Manager.
                    Application.Current.Shutdown();
                    handled = true;
                }
            }

            // Returning zero to WM_QUERYENDSESSION does not veto the session end here because
            // Shutdown has already been requested.
            return IntPtr.Zero;

        }
    }
}
