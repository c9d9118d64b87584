using System.ComponentModel.Composition;
using Garlavia.Melmedor.Infrastructure.Services;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.DataFiles
{
    /// <summary>
    /// Exported under "fl9". The "sdf" contract is the FS950 module's, so that a single loader
    /// answers for .sdf files when both modules are loaded. Shared makes it a single instance per
    /// container.
    /// </summary>
    [Export("fl9", typeof(IDataFileLoader))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DataFileLoaderFL9 : FL900DataFileLoader
    {
    }
}
