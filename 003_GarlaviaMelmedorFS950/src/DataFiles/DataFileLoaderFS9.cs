namespace Garlavia.Melmedor.FS950.DataFiles
{
    using System.ComponentModel.Composition;
    using Garlavia.Melmedor.Infrastructure.Services;

    /// <summary>
    /// Creates FS950 data files.
    /// </summary>
    [Export("fl1", typeof(IDataFileLoader))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class DataFileLoaderFS9 : FS950DataFileLoader
    {
    }
}
