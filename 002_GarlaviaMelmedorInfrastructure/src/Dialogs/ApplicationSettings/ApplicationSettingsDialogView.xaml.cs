using System;
using Garlavia.Melmedor.Infrastructure.Services;
using Microsoft.Practices.ServiceLocation;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infralution.Localization.Wpf;

namespace Garlavia.Melmedor.Infrastructure.Dialogs.ApplicationSettings
{
    /// <summary>
    /// Interaction logic for ApplicationSettingsDialogView.xaml
    /// </summary>
    public partial class ApplicationSettingsDialogView
    {
        public ApplicationSettingsDialogView()
        {
            InitializeComponent();

            // Enable drag move window operation.
            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;

            //be notified when the UI culture changse to ensure we update variables because
            //CultureManager resets focus of the items based on culture
            CultureManager.UICultureChanged += UICultureChange;
        }

        /// <summary>
        /// Gets the ViewModel.
        /// </summary>
        public ApplicationSettingsDialogViewModel ViewModel
        {
            get { return DataContext as ApplicationSettingsDialogViewModel; }
            set { DataContext = value; }
        }

        private void RefreshComboBox(C1.WPF.C1ComboBox comboBox)
        {
            if (comboBox.Items == null)
                return;
            // With fewer than two items there is no other index to switch to, so the reset trick
            // cannot run.
            if (comboBox.Items.Count < 2)
                return;
            // Nothing is selected, so there is no selection to restore.
            if (comboBox.SelectedIndex == -1)
                return;

            //this is a hack to get the combobox to reset format
            //how to use the right "RefreshComboBox" code:
            //first select any other item then the current item
            //then set the combobox to the current item - This colloses the 
            //2 items back to the original item and resets the format of the view
            if (comboBox.SelectedIndex == 0)
            {
                // Selecting another item and then the original one forces the combo box to redraw
                // the selected item in the new culture.
                comboBox.SelectedIndex = 1;
                comboBox.SelectedIndex = 0;
            }
            else
            {
                int nIndex = comboBox.SelectedIndex;
                comboBox.SelectedIndex = 0;
                comboBox.SelectedIndex = nIndex;
            }
        }

        private void OnControlPanelButtonClick(object sender, RoutedEventArgs e)
        {
            var button = sender as RadioButton;
            if (button == null)
            {
                return;
            }

            // Each radio button shows its own panel and collapses every other one, so only one
            // settings page is visible at a time.
            var behaviors = new Dictionary<RadioButton, UIElement>
            {
                {RbApplicationUnits, PnlUnitsOfMeasurement},
                {RbStartupOptions, PnlStartupOptions}
            };

            foreach (KeyValuePair<RadioButton, UIElement> item in behaviors)
            {
                item.Value.Visibility = (button == item.Key ? Visibility.Visible : Visibility.Collapsed);
            }
        }

        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A double-click restores the window to normal size instead of starting a drag.
            if (e.ClickCount == 2)
            {
                WindowState = WindowState.Normal;
                return;
            }

            // DragMove only works while the left button is down, so other buttons are ignored.
            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }
        private void Window_Closed(object sender, EventArgs e)
        {
            // Unsubscribes the handlers added in the constructor so the closed window can be
            // released.
            ViewTitleBar.MouseDown -= OnViewTitleBarMouseDown;
            CultureManager.UICultureChanged -= UICultureChange;
        }

        private void UICultureChange(object sender, EventArgs e)
        {
            //UI Culture changed, refresh our combo boxes
            RefreshComboBox(LengthPreferredUnits);
            RefreshComboBox(RainPreferredUnits);
            RefreshComboBox(VelocityPreferredUnits);
            RefreshComboBox(FlowPreferredUnits);
            RefreshComboBox(VolumePreferredUnits);
            RefreshComboBox(TemperaturePreferredUnits);
            RefreshComboBox(TimeFormat);
            RefreshComboBox(ApplicationSection);
        }
    }
}
