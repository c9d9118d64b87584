/*
 * Flags enum with values 0, 1 and 2, so both modified kinds combine as 3.
 */
using System;

namespace Garlavia.Melmedor.FL900.Programming
{
    [Flags]
    public enum SettingsModifiedType
    {
        NothingModified,

        NonDestructiveModified,
        DestructiveModified,
    }
}
