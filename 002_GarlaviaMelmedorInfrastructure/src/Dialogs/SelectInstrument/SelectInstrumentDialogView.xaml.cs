/*
 * Modal window for picking an instrument type, bound to a SelectInstrumentDialogViewModel held in
 * its DataContext. Checking a radio button copies the driver's type name into the view model and
 * decides whether the model-type panel is visible; OK runs the view model's Select command, and
 * closing the window disposes the view model. A load operation, set at construction, keeps the
 * model-type panel hidden.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Garlavia.Melmedor.Infrastructure.Services.DriverInfo;

namespace Garlavia.Melmedor.Infrastructure.Dialogs.SelectInstrument
{
    /// <summary>
    /// A modal dialog to allow the user to select an instrument type.
    /// </summary>
    public partial class SelectInstrumentDialogView
    {
        #region Constructors

        /// <summary>
        /// Default constructor of the <see cref="SelectInstrumentDialogView"/> class.
        /// </summary>
        public SelectInstrumentDialogView(bool isLoadOperation = false)
        {
            InitializeComponent();
            IsLoadOperation = isLoadOperation;
            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
            Closed += OnClosed;
        }

        private void OnClosed(object sender, EventArgs eventArgs)
        {
            // If the DataContext is not a SelectInstrumentDialogViewModel, ViewModel is null and
            // nothing is disposed.
            if (ViewModel != null)
            {
                ViewModel.Dispose();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the view model instance for the dialog view.
        /// </summary>
        public SelectInstrumentDialogViewModel ViewModel
        {
            get { return DataContext as SelectInstrumentDialogViewModel; }
            set { DataContext = value; }
        }
        #endregion

        #region UI events
        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A double-click on the title bar restores the window to normal size; a single left
            // press starts a drag that moves the window.
            if (e.ClickCount == 2)
            {
                WindowState = WindowState.Normal;
                return;
            }
            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }

        private void ToggleButton_OnChecked(object sender, RoutedEventArgs e)
        {
            var radioButton = sender as RadioButton;
            if (radioButton == null)
            {
                return;
            }
            // Each radio button must carry an IDriverInformation as its DataContext; any other
            // sender or context is ignored.
            var instrumentInfo = radioButton.DataContext as IDriverInformation;
            if (instrumentInfo == null)
            {
                return;
            }

            ViewModel.SelectedInstrumentType = instrumentInfo.InstrumentTypeName;
            // The model-type panel is shown only outside load operations and only for one specific
            // instrument type name; every other case collapses it.
            if (IsLoadOperation == true)
            {
                ModelType.Visibility = Visibility.Collapsed;
            }
            else if (instrumentInfo.InstrumentTypeName == "Garlavia FL1500")
            {
                ModelType.Visibility = Visibility.Visible;
            }
            else
            {
                ModelType.Visibility = Visibility.Collapsed;
            }
        }

        private void OKButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null && ViewModel.SelectCommand.CanExecute(null))
            {
                // DialogResult becomes true only when the command can execute, which needs a
                // non-empty selected type.
                DialogResult = true;
                ViewModel.SelectCommand.Execute(null);
            }
        }
        #endregion

        #region private Members
        /// <summary>
        /// Set once in the constructor and read in ToggleButton_OnChecked.
        /// </summary>
        private bool IsLoadOperation;
        #endregion
    }
}
