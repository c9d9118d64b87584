using Modbus.Garlavia.NBL;
using static Modbus.ModbusMaster;

namespace Garlavia.Melmedor.FL900.Converters
{
    public static class ProtocolConverters
    {
        /// <summary>
        /// Only the Garlavia RTU code is recognised. Every other protocol code, known or not, is
        /// treated as Modbus ASCII.
        /// </summary>
        public static ModbusMode GetProtocolType(this eCommProtocol protocol)
        {
            switch (protocol)
            {
                case eCommProtocol.kNBL_CommModeGarlavia_MODBUS_RTU:
                   return ModbusMode.MB_RTU;

                default:
                    return ModbusMode.MB_ASCII;
            }
        }

        /// <summary>
        /// Every mode other than RTU is sent to the device as the ASCII protocol code.
        /// </summary>
        public static eCommProtocol GetProtocolType(ModbusMode protocol)
        {
            switch (protocol)
            {
                case ModbusMode.MB_RTU:
                    return eCommProtocol.kNBL_CommModeGarlavia_MODBUS_RTU;

                default:
                    return eCommProtocol.kNBL_CommModeGarlavia_MODBUS_ASCII;
            }
        }
    }
}
