/*
 * Code-behind for the small FloDar diagnostics view. It creates its own view model as the data
 * context and forwards the selected diagnostic record to it, so callers never reach the view model
 * directly.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Drivers;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
   /// <summary>
   /// Interaction logic for SensorDiagnosticFloDarSmallView.xaml
   /// </summary>
   [ExcludeFromCodeCoverage]
   public partial class SensorDiagnosticFloDarSmallView : ISensorDiagnosticsSmallView
   {
      public SensorDiagnosticFloDarSmallView()
      {
         InitializeComponent();
         DataContext = new SensorDiagnosticFloDarSmallViewModel();
      }


      private SensorDiagnosticFloDarSmallViewModel ViewModel
      {
         // The cast relies on the DataContext still holding the instance created in the
         // constructor; any other object makes it throw.
         get { return (SensorDiagnosticFloDarSmallViewModel) DataContext; }
      }


      public SensorDiagnosticRecord SelectedDiagnosticRecord
      {
         get { return ViewModel.SelectedDiagnosticRecord; }
         set { ViewModel.SelectedDiagnosticRecord = value; }
      }
   }
}
