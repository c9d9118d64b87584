/*
 * Code-behind for a dialog window that has its own title bar and a set of instrument-type radio
 * buttons. Dragging the title bar moves the window, and a double click restores it to normal size.
 * Checking a radio button bound to driver information writes that instrument type name into the
 * view model held in DataContext, so the view model must be set before any button is checked.
 * Closing the window disposes the settings content and then the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Garlavia.Melmedor.Infrastructure.Services.DriverInfo;
using RadioButton = System.Windows.Controls.RadioButton;

namespace Garlavia.Melmedor.Infrastructure.Dialogs.ConnectInstrument
{
    /// <summary>
    ///     Interaction logic for ConnectInstrumentDialogView.xaml
    /// </summary>
    public partial class ConnectInstrumentDialogView : Window
    {
        public ConnectInstrumentDialogView()
        {
            InitializeComponent();

            // support window dragging by being a title bar
            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
            // Cleanup is attached to Closed, so it runs however the window was closed.
            Closed += OnClosed;
        }

        private void OnClosed(object sender, EventArgs eventArgs)
        {
            // The settings host can hold any content, so it is disposed only when it implements
            // IDisposable.
            var disposable = InstrumentConnectSettings.Content as IDisposable;
            if (null != disposable)
            {
                disposable.Dispose();
            }

            if (null != ViewModel)
            {
                ViewModel.Dispose();
            }
        }

        /// <summary>
        /// A typed view of DataContext: the getter gives null when DataContext is empty or holds
        /// another type.
        /// </summary>
        public ConnectInstrumentDialogViewModel ViewModel
        {
            get { return DataContext as ConnectInstrumentDialogViewModel; }
            set { DataContext = value; }
        }

        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A double click only restores the window and returns before DragMove. DragMove needs
            // the left button held down, hence the button check.
            if (2 == e.ClickCount)
            {
                WindowState = WindowState.Normal;
                return;
            }
            if (MouseButton.Left == e.ChangedButton)
            {
                DragMove();
            }
        }

        /// <summary>
        /// Senders that aren't RadioButtons, or whose DataContext isn't IDriverInformation, are
        /// ignored and leave the selection unchanged.
        /// </summary>
        private void ToggleButton_OnChecked(object sender, RoutedEventArgs e)
        {
            var radioButton = sender as RadioButton;
            if (null == radioButton)
            {
                return;
            }
            var info = radioButton.DataContext as IDriverInformation;
            if (null == info)
            {
                return;
            }

            ViewModel.SelectedInstrumentType = info.InstrumentTypeName;
        }
    }
}
