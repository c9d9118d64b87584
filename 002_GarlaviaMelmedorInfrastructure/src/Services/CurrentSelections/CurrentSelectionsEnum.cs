using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.Infrastructure.Services.CurrentSelections
{
    /// <summary>
    /// Each context keeps its own time range selection.
    /// </summary>
    public enum CurrentSelectionsContextsEnum
    {
        Measurement,
        Log,
        Default,
        RangeStats,
        Site,
        SiteLevel,

        // Other names the views use for the two ranges above: the log viewer's is the log range, the data
        // view's (its selector, table, graph and scatter plot) the measurement range.
        LogView = Log,
        Data = Measurement,
        MainData = Measurement,
        SelectionMade = Measurement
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
        RangeEnd,

        // Other names the views use for the time range entries above.
        TimeRangeEnum = RangeEnum,
        TimeRange = RangeEnum,
        TimeRangeStart = RangeStart,
        TimeRangeEnd = RangeEnd,
        MeasurementRangeStart = RangeStart,
        MeasurementRangeEnd = RangeEnd
    }
}
