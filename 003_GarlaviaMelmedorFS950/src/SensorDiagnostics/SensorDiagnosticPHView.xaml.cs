/*
 * Code-behind for the full pH diagnostic view. The constructor creates a
 * SensorDiagnosticPHViewModel as DataContext, and SelectedDiagnosticRecord forwards both get and
 * set to that view model.
 */
using System.Windows.Controls;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Drivers;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    /// <summary>
    /// Interaction logic for SensorDiagnosticPHView.xaml
    /// </summary>
    public partial class SensorDiagnosticPHView : UserControl, ISensorDiagnosticsView
    {
        public SensorDiagnosticPHView()
        {
            InitializeComponent();
            DataContext = new SensorDiagnosticPHViewModel();
        }

        private SensorDiagnosticPHViewModel ViewModel
        {
            // Throws InvalidCastException if DataContext has been replaced by another type.
            get { return (SensorDiagnosticPHViewModel)DataContext; }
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
