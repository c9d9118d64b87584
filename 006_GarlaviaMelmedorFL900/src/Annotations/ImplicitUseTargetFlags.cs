/*
 * Flags saying whether an implicit-use mark covers the item itself, its members, or both; Default
 * equals Itself.
 */
using System;

namespace Garlavia.Melmedor.FL900.Annotations
{
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = Itself,
        Itself = 1,
        Members = 2,
        WithMembers = Itself | Members
    }
}
