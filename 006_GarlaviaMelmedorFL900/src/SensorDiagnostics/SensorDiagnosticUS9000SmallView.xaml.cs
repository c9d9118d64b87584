/*
 * Hosts the compact US9000 diagnostic display. The constructor installs a new
 * SensorDiagnosticUS9000SmallViewModel as DataContext. SelectedDiagnosticRecord passes straight
 * through to it, so setting a record here starts that view model's parsing.
 */
using System.Windows.Controls;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Drivers;

namespace Garlavia.Melmedor.FL900.SensorDiagnostics
{
    /// <summary>
    /// Interaction logic for SensorDiagnosticUS9000SmallView.xaml
    /// </summary>
    public partial class SensorDiagnosticUS9000SmallView : UserControl, ISensorDiagnosticsSmallView
    {
        #region Constructor

        public SensorDiagnosticUS9000SmallView()
        {
            InitializeComponent();

            DataContext = new SensorDiagnosticUS9000SmallViewModel();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Casts DataContext on each access, so it relies on DataContext still holding the view
        /// model set in the constructor.
        /// </summary>
        private SensorDiagnosticUS9000SmallViewModel ViewModel
        {
            get { return (SensorDiagnosticUS9000SmallViewModel) DataContext; }
        }

        public SensorDiagnosticRecord SelectedDiagnosticRecord
        {
            get { return ViewModel.SelectedDiagnosticRecord; }
            set
            {
                ViewModel.SelectedDiagnosticRecord = value;
            }
        }
        #endregion
    }
}
