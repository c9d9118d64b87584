using System.Linq;

namespace Garlavia.Melmedor.DataModel
{
    // Replicated from MELMEDOR_OM_DataModel::CSti
    public enum ScalingFactorType
    {
        /// <summary>
        /// The names give the multiplier while the values are only positions; x100 is 2, not 100.
        /// </summary>
        x1 = 0,
        x10 = 1,
        x100 = 2,
        x1000 = 3,
        x10000 = 4,
        x100000 = 5,
        x1000000 = 6,
        /// <summary>
        /// xPointOne, a factor of one tenth, comes after x1000000 rather than before x1.
        /// </summary>
        xPointOne = 7
    }
}
