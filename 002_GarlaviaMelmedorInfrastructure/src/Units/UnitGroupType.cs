/*
 * Groups measurement units by quantity, Length through Temperature, with None, the zero value, for
 * no group.
 */
using Garlavia.Melmedor.Infrastructure.Localization;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.Infrastructure.Units
{
    public enum UnitGroupType
    {
        None,
        Length,
        Rain,
        Velocity,
        Flow,
        Volume,
        Temperature
    }

}
