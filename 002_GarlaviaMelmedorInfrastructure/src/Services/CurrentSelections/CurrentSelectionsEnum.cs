using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.Infrastructure.Services.CurrentSelections
{
    /// <summary>
    /// Each context keeps its own time range selection.
    /// </summary>
    public enum CurrentSelectionsContextsEnum
    {
        Measurement,
        Log
    }

    /// <summary>
    /// Names of the stored selections; the range entries hold the selected time range.
    /// </summary>
    public enum CurrentSelectionsEnum
    {
        Site,
        InstrumentTypeName,
        RangeEnum,
        RangeStart,
        RangeEnd
    }
}
