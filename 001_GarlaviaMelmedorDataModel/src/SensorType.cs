using System;

namespace Garlavia.Melmedor.DataModel
{
    public enum SensorType
    {
        /* IMPORTANT:  Mirrors the port Object Manager
         * API file MELMEDOR_OM_DataModel::CSensor.h.
         * Therefore, no changes other than adding
         * new sensors to the end of the list should
         * be made to this enum definition.
         */
        None = 0,
        /// <summary>
        /// Values are fixed by the mirrored header, so reordering would change the meaning of
        /// stored values.
        /// </summary>
        Unknown = 1,
        Logger = 2,
        FloDar = 3,
        Tote3 = 4,
        SVS = 5,

        // Re-added to allow monitoring of these
        // sensors. Though they are obsolete, they
        // may still be found in the field needing
        // service.
        AV9000 = 6,
        IM9001 = 7,
        US9000 = 8,

        PH = 9,
        
        /// <summary>
        /// New sensors go after this, taking 12 onward.
        /// </summary>
        Bl9000 = 10,
        Io9000 = 11,
    }
}
