using System.ComponentModel.Composition;
using Garlavia.Melmedor.Infrastructure.Services;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.DataFiles
{
    /// <summary>
    /// One loader is exported under two contract names, "fl9" and "sdf". Shared makes each type a
    /// single instance per container.
    /// </summary>
    [Export("fl9", typeof(IDataFileLoader))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DataFileLoaderFL9 : FL900DataFileLoader
    {
    }

    [Export("sdf", typeof(IDataFileLoader))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DataFileLoaderSDF : FL900DataFileLoader
    {
    }
}
