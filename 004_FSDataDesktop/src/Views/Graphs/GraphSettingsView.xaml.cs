namespace FSDataDesktop.Views.Graphs
{
    using System;
    using System.Windows.Controls;
    using System.Windows.Input;
    using FSDataDesktop.ViewModels.Graphs;
    using Garlavia.Melmedor.Infrastructure.Chart;
    using Garlavia.Melmedor.Infrastructure.MeasurementsManager;

    /// <summary>
    /// Interaction logic for GraphSettingsView.xaml
    /// </summary>
    public partial class GraphSettingsView
    {
        #region Properties

        /// <summary>
        /// Gets or sets the view model.
        /// </summary>
        /// <value>The view model.</value>
        public GraphSettingsViewModel ViewModel
        {
            get { return DataContext as GraphSettingsViewModel; }
            set { DataContext = value; }
        }

        #endregion

        #region Event Subscriptions
        /// <summary>
        /// Initializes a new instance of the <see cref="GraphSettingsView" /> class.
        /// </summary>
        public GraphSettingsView()
        {
            InitializeComponent();

            // These two handlers are attached in code rather than in XAML so that Cleanup can
            // detach them again.
            YAxisGrid.SelectionChanged += OnYAxisGridSelectionChanged;
            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Called when [date and time format button clicked].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        void OnDateAndTimeFormatButtonClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Exactly one of the four display sub-pages is visible at a time; each button handler
            // sets all four so the page shown never depends on which one was visible before.
            TitlePanel.Visibility = System.Windows.Visibility.Collapsed;
            DateAndTimeFormatPanel.Visibility = System.Windows.Visibility.Visible;
            GraphDisplayPanel.Visibility = System.Windows.Visibility.Collapsed;
            DefaultSeriesPanel.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Called when [default series button clicked].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        void OnDefaultSeriesButtonClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            TitlePanel.Visibility = System.Windows.Visibility.Collapsed;
            DateAndTimeFormatPanel.Visibility = System.Windows.Visibility.Collapsed;
            GraphDisplayPanel.Visibility = System.Windows.Visibility.Collapsed;
            DefaultSeriesPanel.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Called when [display button clicked].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        void OnDisplayButtonClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            // The Y axis page and the display page share one grid cell, so one must be collapsed
            // whenever the other is shown.
            YAxisPanel.Visibility = System.Windows.Visibility.Collapsed;
            DisplayPanel.Visibility = System.Windows.Visibility.Visible;
        }

        void OnGraphDisplayButtonClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            TitlePanel.Visibility = System.Windows.Visibility.Collapsed;
            DateAndTimeFormatPanel.Visibility = System.Windows.Visibility.Collapsed;
            GraphDisplayPanel.Visibility = System.Windows.Visibility.Visible;
            DefaultSeriesPanel.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Called when [scatter plot x axis auto scale clicked].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        void OnScatterPlotXAxisAutoScaleClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            var checkBox = sender as CheckBox;
            if (checkBox == null)
            {
                return;
            }

            // Scatter rows pair a channel with the AxisDouble itself, whereas the Y axis grid rows
            // hold a MeasurementCurve whose Axis is used; rows of any other type are ignored.
            var pair = ScatterPlotXAxisGrid.SelectedItem as Tuple<Garlavia.Melmedor.Infrastructure.Data.IDataChannel, AxisDouble>;
            if (pair == null)
            {
                return;
            }

            var axis = pair.Item2;
            // IsChecked is a nullable bool; an indeterminate (null) state turns auto scaling off.
            axis.AutoScale = checkBox.IsChecked != null && checkBox.IsChecked == true;
        }

        /// <summary>
        /// Called when [scatter plot y axis auto scale clicked].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        void OnScatterPlotYAxisAutoScaleClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            var checkBox = sender as CheckBox;
            if (checkBox == null)
            {
                return;
            }

            // As with the X axis, the selected row is changed, not necessarily the row whose
            // checkbox was clicked.
            var pair = ScatterPlotYAxisGrid.SelectedItem as Tuple<Garlavia.Melmedor.Infrastructure.Data.IDataChannel, AxisDouble>;
            if (pair == null)
            {
                return;
            }

            var axis = pair.Item2;
            axis.AutoScale = checkBox.IsChecked != null && checkBox.IsChecked == true;
        }

        /// <summary>
        /// Called when [title button clicked].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        void OnTitleButtonClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            TitlePanel.Visibility = System.Windows.Visibility.Visible;
            DateAndTimeFormatPanel.Visibility = System.Windows.Visibility.Collapsed;
            GraphDisplayPanel.Visibility = System.Windows.Visibility.Collapsed;
            DefaultSeriesPanel.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Called when [y axis grid selection changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        void OnYAxisGridSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The grid's live SelectedItems collection is handed over, so the view model sees
            // later selection changes through it; ViewModel is null when DataContext is not a
            // GraphSettingsViewModel, and this line would then throw.
            ViewModel.SelectedYAxisScaleItems = YAxisGrid.SelectedItems;
        }

        /// <summary>
        /// Called when [y axis scale button clicked].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        void OnYAxisScaleButtonClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            DisplayPanel.Visibility = System.Windows.Visibility.Collapsed;
            YAxisPanel.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Called when [view title bar mouse down].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A double click restores the window to normal size instead of starting a drag;
            // DragMove is only called for the left button, since it requires the left button to be
            // down.
            if (e.ClickCount == 2)
            {
                this.WindowState = System.Windows.WindowState.Normal;
            }
            else
            {
                if (e.ChangedButton == MouseButton.Left)
                {
                    DragMove();
                }
            }
        }

        /// <summary>
        /// Called when [y axis auto scale clicked].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        void OnYAxisAutoScaleClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            var checkBox = sender as CheckBox;
            if (checkBox == null)
            {
                return;
            }

            // The row is taken from the grid's SelectedItem, not from the clicked checkbox's own
            // row, so a click on an unselected row changes whichever row is selected, and nothing
            // happens if no row is selected or the row is not a channel/curve pair.
            var pair = YAxisGrid.SelectedItem as Tuple<Garlavia.Melmedor.Infrastructure.Data.IDataChannel, MeasurementCurve>;
            if (pair == null)
            {
                return;
            }

            var axis = pair.Item2.Axis;
            axis.AutoScale = checkBox.IsChecked != null && checkBox.IsChecked == true;
        }

        /// <summary>
        /// Called when [y axis position changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        void OnYAxisPositionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Both SelectionChanged and DropDownClosed route here, so one pick may write the same
            // position twice; the write only assigns, so repeating it has no further effect.
            OnYAxisPositionChanged(sender);
        }

        /// <summary>
        /// Called when [y axis position drop down closed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        void OnYAxisPositionDropDownClosed(object sender, EventArgs e)
        {
            OnYAxisPositionChanged(sender);
        }

        /// <summary>
        /// Called when [y axis position changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        void OnYAxisPositionChanged(object sender)
        {
            var combobox = sender as ComboBox;
            if (combobox == null)
            {
                return;
            }

            // The position is written to the selected row's curve axis, not necessarily the row
            // holding this combo box; with no selected row the choice is dropped.
            var pair = YAxisGrid.SelectedItem as Tuple<Garlavia.Melmedor.Infrastructure.Data.IDataChannel, MeasurementCurve>;
            if (pair == null)
            {
                return;
            }

            var axis = pair.Item2.Axis;
            // A selection that is not an AxisPosition, or an emptied selection, sets the axis
            // position to null rather than leaving it unchanged.
            axis.AxisPosition = combobox.SelectedItem as AxisPosition;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public void Cleanup()
        {
            // Detaches the two handlers attached in the constructor; call this before the window
            // is dropped so these handlers stop running.
            YAxisGrid.SelectionChanged -= OnYAxisGridSelectionChanged;
            ViewTitleBar.MouseDown -= OnViewTitleBarMouseDown;

            // Clears the grid's data context so its rows stop binding to the axis data.
            YAxisGrid.DataContext = null;
        }
        #endregion
    }
}
