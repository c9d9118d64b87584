/*
 * Code-behind for a FloDar small diagnostic view: it creates its own view model, passes the
 * selected record through to it, and rebinds the chart whenever the view model signals a change to
 * all properties.
 */
using System.Windows.Controls;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Drivers;

namespace Garlavia.Melmedor.FL900.SensorDiagnostics
{
    /// <summary>
    /// Interaction logic for SensorDiagnosticFloDarSmallView.xaml
    /// </summary>
    public partial class SensorDiagnosticFloDarSmallView : UserControl, ISensorDiagnosticsSmallView
    {
        public SensorDiagnosticFloDarSmallView()
        {
            InitializeComponent();
            DataContext = new SensorDiagnosticFloDarSmallViewModel();
            // The view model refills its one GraphData list, so the chart is given it again.
            ViewModel.PropertyChanged += (sender, args) =>
            {
                // Only a whole-model refresh (null or empty property name) rebinds the chart;
                // single-property changes are ignored here.
                if (!string.IsNullOrEmpty(args.PropertyName)) return;
                // Clearing first makes the next assignment a real change, even though it is the
                // same list object.
                FftChart.Data.ItemsSource = null;
                FftChart.Data.ItemsSource = ViewModel.GraphData;
            };
        }

        private SensorDiagnosticFloDarSmallViewModel ViewModel
        {
            // The cast expects DataContext to still hold the view model set in the constructor.
            get { return (SensorDiagnosticFloDarSmallViewModel) DataContext; }
        }

        /// <summary>
        /// The view holds no copy of the record.
        /// </summary>
        public SensorDiagnosticRecord SelectedDiagnosticRecord
        {
            get { return ViewModel.SelectedDiagnosticRecord; }
            set { ViewModel.SelectedDiagnosticRecord = value; }
        }
    }
}
