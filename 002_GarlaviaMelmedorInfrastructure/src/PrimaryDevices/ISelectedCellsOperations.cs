/*
 * Handlers for the two operations on a cell selection, interpolate and clear, each given a
 * SelectedCellsInfo.
 */
using Garlavia.Melmedor.Infrastructure.Events;

namespace Garlavia.Melmedor.Infrastructure.PrimaryDevices
{
    public interface ISelectedCellsOperations
    {
        void OnInterpolate(SelectedCellsInfo info);
        void OnClear(SelectedCellsInfo info);
    }
}
