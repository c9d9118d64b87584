/*
 * Profile method choices; None is last, so the default is KnownVelocity.
 */
namespace Garlavia.Melmedor.FL900.Comparables
{
    public enum ProfileMethodType
    {
        KnownVelocity,
        _9xVMax,
        _4,
        _2_4_8,
        None,
    }
}
