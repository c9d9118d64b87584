/*
 * Code-behind for the small BL9000 diagnostics view. The constructor creates its own view model as
 * the data context, and the view passes the selected diagnostic record straight through to that
 * view model.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Drivers;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
   /// <summary>
   /// Interaction logic for SensorDiagnosticBl9000SmallView.xaml
   /// </summary>
   [ExcludeFromCodeCoverage]
   public partial class SensorDiagnosticBl9000SmallView : ISensorDiagnosticsSmallView
   {
      public SensorDiagnosticBl9000SmallView()
      {
         InitializeComponent();
         DataContext = new SensorDiagnosticBl9000SmallViewModel();
      }


      private SensorDiagnosticBl9000SmallViewModel ViewModel
      {
         // The cast assumes the DataContext is still the instance set in the constructor.
         // Replacing it with an object of another type makes this getter throw.
         get { return (SensorDiagnosticBl9000SmallViewModel)DataContext; }
      }


      public SensorDiagnosticRecord SelectedDiagnosticRecord
      {
         get { return ViewModel.SelectedDiagnosticRecord; }
         set { ViewModel.SelectedDiagnosticRecord = value; }
      }
   }
}
