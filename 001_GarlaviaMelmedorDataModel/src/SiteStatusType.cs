/*
 * Gives a site's status, Active, Inactive or Hidden, numbered from zero.
 */
namespace Garlavia.Melmedor.DataModel
{
    public enum SiteStatusType
    {
        Active = 0,
        Inactive = 1,
        Hidden = 2
    }
}
