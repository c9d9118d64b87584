/*
 * Code-behind for the full BL9000 diagnostics view. It builds its own view model as the data
 * context and forwards the selected record to it, so callers set the record only on the view.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Drivers;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
   /// <summary>
   /// Interaction logic for SensorDiagnosticBl9000View.xaml
   /// </summary>
   [ExcludeFromCodeCoverage]
   public partial class SensorDiagnosticBl9000View : ISensorDiagnosticsView
   {
      public SensorDiagnosticBl9000View()
      {
         InitializeComponent();
         DataContext = new SensorDiagnosticBl9000ViewModel();
      }


      private SensorDiagnosticBl9000ViewModel ViewModel
      {
         // This getter throws if the DataContext has been replaced with anything other than a
         // SensorDiagnosticBl9000ViewModel.
         get { return (SensorDiagnosticBl9000ViewModel)DataContext; }
      }


      public SensorDiagnosticRecord SelectedDiagnosticRecord
      {
         get { return ViewModel.SelectedDiagnosticRecord; }
         set { ViewModel.SelectedDiagnosticRecord = value; }
      }
   }
}
