/*
 * Holds the current site, instrument type name and one time range per selection context, so views
 * that share a context share a range.
 */
using Garlavia.Melmedor.DataModel;
using System.Collections.Generic;

namespace Garlavia.Melmedor.Infrastructure.Services.CurrentSelections
{
    public interface ICurrentSelectionsManager
    {
        ////------------------------------------------------
        //// Public properties
        ////------------------------------------------------

        Site Site { get; set; }
        string InstrumentTypeName { get; set; }
        /// <summary>
        /// Keyed by context value, so aliases such as Data and Measurement, being equal, read and
        /// write the same entry.
        /// </summary>
        IDictionary<CurrentSelectionsContextsEnum, CurrentSelectionsTimeRange> TimeRanges {get; set;}
    }
}
