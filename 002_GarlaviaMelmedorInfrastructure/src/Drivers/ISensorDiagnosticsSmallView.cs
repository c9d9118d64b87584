/*
 * A view that holds the sensor diagnostic record selected in it, readable and settable.
 */
using Garlavia.Melmedor.DataModel;

namespace Garlavia.Melmedor.Infrastructure.Drivers
{
    public interface ISensorDiagnosticsSmallView
    {
        SensorDiagnosticRecord SelectedDiagnosticRecord { get; set; }
    }
}
