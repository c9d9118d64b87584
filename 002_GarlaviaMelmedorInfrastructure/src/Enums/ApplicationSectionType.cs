/*
 * Names the main application sections. InstrumentTools and DataReview carry the same values as
 * Instrument and Data.
 */
using Garlavia.Melmedor.Infrastructure.Localization;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.TypeConverters;

namespace Garlavia.Melmedor.Infrastructure.Enums
{
    public enum ApplicationSectionType
    {
        None,
        Instrument,
        Data,
        Reports,
        LogViewer,
        ProgramEditor,

        // The shell's names for the Instrument and Data sections.
        InstrumentTools = Instrument,
        /// <summary>
        /// Because the values are equal, a switch cannot list both Data and DataReview as cases,
        /// and ToString on either may return either name.
        /// </summary>
        DataReview = Data
    }
}
