using System.Linq;
using System.Windows.Controls;
using Garlavia.Melmedor.Infrastructure.Events;

namespace Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices
{
    /// <summary>
    /// Settings of the av level area primary device; DataContext is the driver's view model of it.
    /// </summary>
    public partial class AvLevelAreaView : UserControl
    {
        public AvLevelAreaView()
        {
            InitializeComponent();
            OnSelectedCellsChanged(null, null);
        }

        private void OnSelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            ClearButton.CommandParameter = InterpolateButton.CommandParameter = SelectedCells(Table);
        }

        /// <summary>
        /// The selected block as the view models' ISelectedCellsOperations read it: the column of the first selected
        /// cell (1-based: level, then area or flow, then multiplier) and the first and last selected row in it
        /// (0-based). Nothing selected gives the empty block (-1 to -1).
        /// </summary>
        internal static SelectedCellsInfo SelectedCells(DataGrid grid)
        {
            var info = new SelectedCellsInfo();
            if (grid.SelectedCells.Count == 0)
                return info;
            var column = grid.SelectedCells[0].Column;
            var rows = grid.SelectedCells.Where(cell => cell.Column == column).Select(cell => grid.Items.IndexOf(cell.Item)).ToList();
            info.columnIndex = grid.Columns.IndexOf(column) + 1;
            info.min = rows.Min();
            info.max = rows.Max();
            return info;
        }
    }
}
