/*
 * Lists the velocity profile methods, with None as the last member.
 */
namespace Garlavia.Melmedor.FS950.Comparables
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
