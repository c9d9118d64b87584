/*
 * Choices for a log channel's default units: the application's units, the site's programmed units,
 * or a rate.
 */
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.Infrastructure.Units
{
    public enum DefaultLogChannelUnitOptionType
    {
        ApplicationUnits,
        SiteProgrammingUnits,
        Rate
    }
}
