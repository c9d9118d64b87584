/*
 * Code-behind for the unit-selection dialog window: it copies each combo box's chosen unit into
 * the row item that the box is bound to, and lets the title bar drag the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Garlavia.Melmedor.Infrastructure.Dialogs.LogChannelUnits
{
    /// <summary>
    /// Interaction logic for LogChannelUnitsView.xaml
    /// </summary>
    public partial class LogChannelUnitsView
    {
        public LogChannelUnitsView()
        {
            InitializeComponent();
            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
        }

        /// <summary>
        /// Each unit combo box sits in a row whose DataContext is a ChannelUnits item; writing
        /// DisplayUnits only changes that pending entry, not the channel. A selected item that is
        /// not a Unit stores null.
        /// </summary>
        private void OnUnitsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var comboBox = sender as ComboBox;
            if (comboBox == null)
            {
                return;
            }
            var channelUnits = comboBox.DataContext as LogChannelUnitsViewModel.ChannelUnits;
            if (channelUnits == null)
            {
                return;
            }
            if (comboBox.SelectedItem != null)
            {
                channelUnits.DisplayUnits = comboBox.SelectedItem as Garlavia.Melmedor.Infrastructure.Units.Unit;
            }
        }

        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A double-click only restores the normal window state and skips DragMove.
            if (e.ClickCount == 2)
            {
                // ignore double click, require another single click
                // no max/restore here.
                WindowState = WindowState.Normal;
                return;
            }

            if (e.ChangedButton == MouseButton.Left)
            {
                // DragMove needs the left button held down, hence the button check.
                DragMove();
            }
        }
    }
}
