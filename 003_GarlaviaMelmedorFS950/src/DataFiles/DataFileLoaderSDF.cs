namespace Garlavia.Melmedor.FS950.DataFiles
{
    using System.ComponentModel.Composition;
    using Garlavia.Melmedor.Infrastructure.Services;

    /// <summary>
    /// Creates FS950 data files.
    /// </summary>
    [Export("sdf", typeof(IDataFileLoader))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DataFileLoaderSDF : FS950DataFileLoader
    {
    }
}
