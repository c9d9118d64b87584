/*
 * A view whose selected sensor diagnostic record can be read and set by callers.
 */
using Garlavia.Melmedor.DataModel;

namespace Garlavia.Melmedor.Infrastructure.Drivers
{
    public interface ISensorDiagnosticsView
    {
        SensorDiagnosticRecord SelectedDiagnosticRecord { get; set; }
    }
}
