/*
 * Shows a compact FloTote diagnostic view whose view model it creates itself and then exposes as
 * the DataContext.
 */
namespace Garlavia.Melmedor.FL900.SensorDiagnostics
{
    /// <summary>
    /// Interaction logic for SensorDiagnosticFloToteSmallView.xaml
    /// </summary>
    public partial class SensorDiagnosticFloToteSmallView : Infrastructure.Drivers.ISensorDiagnosticsSmallView
    {
        public SensorDiagnosticFloToteSmallView()
        {
            InitializeComponent();
            DataContext = new SensorDiagnosticFloToteSmallViewModel();
        }

        private SensorDiagnosticFloToteSmallViewModel ViewModel => (SensorDiagnosticFloToteSmallViewModel)DataContext;

        /// <summary>
        /// Reads and writes pass straight through to the view model, which reparses the data when
        /// the record is set.
        /// </summary>
        public DataModel.SensorDiagnosticRecord SelectedDiagnosticRecord
        {
            get { return ViewModel.SelectedDiagnosticRecord; }
            set { ViewModel.SelectedDiagnosticRecord = value; }
        }
    }
}
