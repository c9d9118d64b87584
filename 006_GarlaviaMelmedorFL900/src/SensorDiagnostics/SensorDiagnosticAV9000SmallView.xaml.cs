/*
 * Small AV9000 diagnostic control that creates its own view model in the constructor instead of
 * importing one, and forwards SelectedDiagnosticRecord to that view model.
 */
using System.Windows.Controls;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Drivers;

namespace Garlavia.Melmedor.FL900.SensorDiagnostics
{
   public partial class SensorDiagnosticAV9000SmallView : UserControl, ISensorDiagnosticsSmallView
   {
      #region Constructors

      public SensorDiagnosticAV9000SmallView()
      {
         InitializeComponent();
         DataContext = new SensorDiagnosticAV9000SmallViewModel();
         // The chart type is set once here, from the view model's initial GraphTypeSelected value:
         // 0 gives chart type 6, and any other value gives 3.
         FftChart.ChartType = ViewModel.GraphTypeSelected.Value == 0
            ? (C1.WPF.C1Chart.ChartType) 6
            : (C1.WPF.C1Chart.ChartType) 3;
      }

      #endregion Constructors

      #region Properties

      /// <summary>
      /// A hard cast, so it throws if the DataContext is replaced with a different type.
      /// </summary>
      private SensorDiagnosticAV9000SmallViewModel ViewModel
      {
         get
         {
            return (SensorDiagnosticAV9000SmallViewModel) DataContext;
         }
      }

      public SensorDiagnosticRecord SelectedDiagnosticRecord
      {
         get { return ViewModel.SelectedDiagnosticRecord; }
         set { ViewModel.SelectedDiagnosticRecord = value; }
      }
      #endregion Properties
   }
}
