using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices
{
    /// <summary>
    /// Settings of the head flow table primary device; DataContext is the driver's view model of it.
    /// </summary>
    public partial class HeadFlowTableView : UserControl
    {
        public HeadFlowTableView()
        {
            InitializeComponent();
            OnSelectedCellsChanged(null, null);
        }

        private void OnSelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            ClearButton.CommandParameter = InterpolateButton.CommandParameter = AvLevelAreaView.SelectedCells(Table);
        }
    }
}
