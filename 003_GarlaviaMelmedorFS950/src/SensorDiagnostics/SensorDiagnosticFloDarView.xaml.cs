/*
 * Code-behind for the full FloDar diagnostics view. It sets a new view model as its data context
 * and passes the selected record through to it, so the view is the only entry point.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Drivers;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
   /// <summary>
   /// Interaction logic for SensorDiagnosticFloDarView.xaml
   /// </summary>
   [ExcludeFromCodeCoverage]
   public partial class SensorDiagnosticFloDarView : ISensorDiagnosticsView
   {
      public SensorDiagnosticFloDarView()
      {
         InitializeComponent();
         DataContext = new SensorDiagnosticFloDarViewModel();
      }


      private SensorDiagnosticFloDarViewModel ViewModel
      {
         // This getter throws if the DataContext is replaced with anything other than a
         // SensorDiagnosticFloDarViewModel.
         get { return (SensorDiagnosticFloDarViewModel) DataContext; }
      }


      public SensorDiagnosticRecord SelectedDiagnosticRecord
      {
         get { return ViewModel.SelectedDiagnosticRecord; }
         set { ViewModel.SelectedDiagnosticRecord = value; }
      }
   }
}
