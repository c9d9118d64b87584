/*
 * Code-behind for a small AV9000 diagnostics panel. It creates its own view model as DataContext
 * and exposes the selected diagnostic record by forwarding it to that view model.
 */
using System.Windows.Controls;
using C1.WPF.C1Chart;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Drivers;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    public partial class SensorDiagnosticAV9000SmallView
        : UserControl, ISensorDiagnosticsSmallView
    {
        public SensorDiagnosticAV9000SmallView()
        {
            InitializeComponent();
            DataContext = new SensorDiagnosticAV9000SmallViewModel();

            // The chart type is chosen once, from the graph-type option the view model has already
            // selected; value 0 (Line) gives LineXY and anything else gives BarX.
            FftChart.ChartType = ViewModel.GraphTypeSelected.Value == 0
                                     ? ChartType.LineXY
                                     : ChartType.BarX;
        }

        private SensorDiagnosticAV9000SmallViewModel ViewModel
        {
            get { return (SensorDiagnosticAV9000SmallViewModel) DataContext; }
        }

        public SensorDiagnosticRecord SelectedDiagnosticRecord
        {
            get { return ViewModel.SelectedDiagnosticRecord; }
            set { ViewModel.SelectedDiagnosticRecord = value; }
        }
    }
}
