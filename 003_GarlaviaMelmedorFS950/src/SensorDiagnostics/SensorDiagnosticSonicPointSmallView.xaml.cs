/*
 * Code-behind for a compact diagnostics view class named SensorDiagnosticPHSmallView. It creates a
 * SensorDiagnosticPHSmallViewModel as the DataContext and forwards SelectedDiagnosticRecord to it
 * through ISensorDiagnosticsSmallView.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Microsoft.Practices.ServiceLocation;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Drivers;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    /// <summary>
    /// Interaction logic for SensorDiagnosticPHSmallView.xaml
    /// </summary>
    public partial class SensorDiagnosticPHSmallView : UserControl, ISensorDiagnosticsSmallView
    {
        public SensorDiagnosticPHSmallView()
        {
            InitializeComponent();

            DataContext = new SensorDiagnosticPHSmallViewModel();
        }

        private SensorDiagnosticPHSmallViewModel ViewModel
        {
            // The cast assumes DataContext still holds the view model from the constructor.
            // Assigning an object of any other type makes this throw InvalidCastException.
            get { return (SensorDiagnosticPHSmallViewModel)DataContext; }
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
