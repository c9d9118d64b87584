using System;

namespace Garlavia.Melmedor.Infrastructure.ViewModel
{
    /// <summary>
    /// Marks a settings property whose changes do not make the program settings dirty.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class IgnoreDirtyAttribute : Attribute
    {
    }
}
