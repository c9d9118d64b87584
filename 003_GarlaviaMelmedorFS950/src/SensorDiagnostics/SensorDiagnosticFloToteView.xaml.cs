/*
 * Code-behind for the full FloTote diagnostics view. It creates its view model as the DataContext
 * and forwards SelectedDiagnosticRecord to it, which fulfils ISensorDiagnosticsView.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Microsoft.Practices.ServiceLocation;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Drivers;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    /// <summary>
    /// Interaction logic for SensorDiagnosticFloToteView.xaml
    /// </summary>
    public partial class SensorDiagnosticFloToteView : UserControl, ISensorDiagnosticsView
    {
        public SensorDiagnosticFloToteView()
        {
            InitializeComponent();

            DataContext = new SensorDiagnosticFloToteViewModel();
        }

        private SensorDiagnosticFloToteViewModel ViewModel
        {
            // The cast assumes DataContext still holds the view model set in the constructor.
            // Replacing DataContext with an object of another type makes every use of this
            // property throw InvalidCastException.
            get { return (SensorDiagnosticFloToteViewModel)DataContext; }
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
