/*
 * Code-behind for the compact US9000 diagnostic view. The constructor creates its own
 * SensorDiagnosticUS9000SmallViewModel as DataContext, and SelectedDiagnosticRecord forwards get
 * and set to that view model through the small-view interface.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Garlavia.Melmedor.Infrastructure.Drivers;
using Garlavia.Melmedor.DataModel;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    /// <summary>
    /// Interaction logic for SensorDiagnosticUS9000SmallView.xaml
    /// </summary>
    public partial class SensorDiagnosticUS9000SmallView : UserControl, ISensorDiagnosticsSmallView
    {
        public SensorDiagnosticUS9000SmallView()
        {
            InitializeComponent();
            DataContext = new SensorDiagnosticUS9000SmallViewModel();
        }

        private SensorDiagnosticUS9000SmallViewModel ViewModel
        {
            // The cast fails if DataContext is replaced by a different type.
            get { return (SensorDiagnosticUS9000SmallViewModel)DataContext; }
        }

        public SensorDiagnosticRecord SelectedDiagnosticRecord
        {
            get
            {
                return (ViewModel.SelectedDiagnosticRecord);
            }
            set
            {
                ViewModel.SelectedDiagnosticRecord = value;
            }
        }
    }
}
