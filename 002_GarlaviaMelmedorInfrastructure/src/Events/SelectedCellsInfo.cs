namespace Garlavia.Melmedor.Infrastructure.Events
{
    public class SelectedCellsInfo
    {
        /// <summary>
        /// Define column values in the Excel imported data grid.
        /// </summary>
        public const int LEVELCOLUMN = 1;
        /// <summary>
        /// AREACOLUMN and FLOWCOLUMN share the value 2, so a switch over column indexes cannot list
        /// both.
        /// </summary>
        public const int AREACOLUMN = 2;
        public const int FLOWCOLUMN = 2;
        public const int MULTIPLIERCOLUMN = 3;
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SelectedCellsInfo()
        {
            // Both bounds start at -1, below any valid cell index.
            min = -1;
            max = -1;
            columnIndex = 0;
        }

        /// <summary>
        /// Maximum selected cell.
        /// </summary>
        public int max { get; set; }

        /// <summary>
        /// Minimum selected cell.
        /// </summary>
        public int min { get; set; }

        /// <summary>
        /// The column for the selected cells.        
        /// </summary>
        public int columnIndex { get; set; }
    }
}
