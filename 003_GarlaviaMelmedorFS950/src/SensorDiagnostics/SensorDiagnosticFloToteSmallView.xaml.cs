/*
 * Code-behind for a compact diagnostics view. It creates its own view model as the DataContext and
 * forwards SelectedDiagnosticRecord to it through the small-view interface.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Microsoft.Practices.ServiceLocation;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Drivers;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    /// <summary>
    /// Interaction logic for SensorDiagnosticFloToteSmallView.xaml
    /// </summary>
    public partial class SensorDiagnosticFloToteSmallView : UserControl, ISensorDiagnosticsSmallView
    {
        public SensorDiagnosticFloToteSmallView()
        {
            InitializeComponent();

            DataContext = new SensorDiagnosticFloToteSmallViewModel();
        }

        private SensorDiagnosticFloToteSmallViewModel ViewModel
        {
            // The cast assumes DataContext still holds the view model set in the constructor.
            // Assigning an object of another type makes it throw InvalidCastException.
            get { return (SensorDiagnosticFloToteSmallViewModel)DataContext; }
        }

        #region ISensorDiagnosticsView

        
        public SensorDiagnosticRecord SelectedDiagnosticRecord
        {
            get { return ViewModel.SelectedDiagnosticRecord; }
            set { ViewModel.SelectedDiagnosticRecord = value; }
        }

        #endregion
    }
}
