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
        xPointOne = 7,

        // Other names for the factors above: Multiply<n> and the number words give the power of
        // ten; Divide10 and MinusOne are the tenth.
        xPoint1 = xPointOne,
        Divide10 = xPointOne,
        Five = x100000,
        Four = x10000,
        MinusOne = xPointOne,
        Multiply0 = x1,
        Multiply1 = x10,
        Multiply2 = x100,
        Multiply3 = x1000,
        Multiply4 = x10000,
        Multiply5 = x100000,
        Multiply6 = x1000000,
        One = x10,
        Six = x1000000,
        Three = x1000,
        Two = x100,
        Zero = x1,
    }
}
