// Stands in for ComponentOne's C1.WPF.C1Window: a WPF Window shown modal over the application's main window.
using System.Windows;

namespace C1.WPF
{
    public class C1Window : Window
    {
        public C1Window()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            ShowInTaskbar = false;
        }

        public object Header
        {
            get { return Title; }
            set { Title = value == null ? null : value.ToString(); }
        }

        public bool ShowMaximizeButton { get; set; } = true;

        public bool ShowMinimizeButton { get; set; } = true;

        public void CenterOnScreen()
        {
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        public void ShowModal()
        {
            // Without both buttons the window cannot be resized to min/max: a plain tool window.
            if (!ShowMaximizeButton && !ShowMinimizeButton)
                ResizeMode = ResizeMode.NoResize;
            else if (!ShowMaximizeButton)
                ResizeMode = ResizeMode.CanMinimize;
            if (Application.Current != null && Application.Current.MainWindow != null && Application.Current.MainWindow != this)
                Owner = Application.Current.MainWindow;
            ShowDialog();
        }
    }
}
