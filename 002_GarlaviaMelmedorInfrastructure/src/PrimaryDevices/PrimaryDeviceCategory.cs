using Garlavia.Melmedor.Infrastructure.Localization;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.Infrastructure.PrimaryDevices
{
    /// <summary>
    /// PdCategoryNone marks an invalid device and is last; inserting before it changes the numeric
    /// values of the members after the insertion point.
    /// </summary>
    public enum PrimaryDeviceCategory
    {
        PdCategoryAreaVelocity,     // Area velocity complex device
        PdCategoryPipe,		        // Pipe complete device
        PdCategoryFlume,		    // Flume complete device
        PdCategoryNozzle,		    // Nozzle complete device
        PdCategoryManning,
        PdCategoryWeir,             // Weir complete device
        PdCategoryTable,            // Interpolation Table complex device
        PdCategoryPowerEquation,    // Power Equation complex device
        PdCategoryNone,             // invalid

        // The names the FL1500 driver uses for the categories above.
        AreaVelocity = PdCategoryAreaVelocity,
        Flume = PdCategoryFlume,
        Nozzle = PdCategoryNozzle,
        ManningPipe = PdCategoryManning,
        Weir = PdCategoryWeir,
        StreamChannel = PdCategoryTable,
        PowerEquation = PdCategoryPowerEquation,
        LevelOnly = PdCategoryNone,
    }
}
