/*
 * Shows the full FloTote diagnostic view and creates its own view model as the DataContext.
 */
namespace Garlavia.Melmedor.FL900.SensorDiagnostics
{
    /// <summary>
    /// Interaction logic for SensorDiagnosticFloToteView.xaml
    /// </summary>
    public partial class SensorDiagnosticFloToteView : Infrastructure.Drivers.ISensorDiagnosticsView
    {
        public SensorDiagnosticFloToteView()
        {
            InitializeComponent();
            DataContext = new SensorDiagnosticFloToteViewModel();
        }

        private SensorDiagnosticFloToteViewModel ViewModel => (SensorDiagnosticFloToteViewModel)DataContext;

        /// <summary>
        /// Forwards the record to the view model in both directions and keeps no copy of its own.
        /// </summary>
        public DataModel.SensorDiagnosticRecord SelectedDiagnosticRecord
        {
            get { return ViewModel.SelectedDiagnosticRecord; }
            set { ViewModel.SelectedDiagnosticRecord = value; }
        }
    }
}
