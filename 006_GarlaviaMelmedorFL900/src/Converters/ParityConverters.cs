/*
 * Translates parity settings between the device library's eCommParity and the serial layer's
 * IOSerial.eParity. Only odd and even map across; every other value on either side becomes no
 * parity.
 */
using IODevice;
using Modbus.Garlavia.NBL;
using static Modbus.ModbusMaster;

namespace Garlavia.Melmedor.FL900.Converters
{
    public static class ParityConverters
    {
        /// <summary>
        /// Only this direction is an extension method; the reverse overload below is a plain static
        /// call.
        /// </summary>
        public static IOSerial.eParity GetParityType(this eCommParity parity)
        {
            switch (parity)
            {
                case eCommParity.kNBL_ComParityOdd:
                    return IOSerial.eParity.Odd;

                case eCommParity.kNBL_ComParityEven:
                    return IOSerial.eParity.Even;

                default:
                    return IOSerial.eParity.None;
            }
        }

        public static eCommParity GetParityType(IOSerial.eParity parity)
        {
            switch (parity)
            {
                case IOSerial.eParity.Odd:
                    return eCommParity.kNBL_ComParityOdd;

                case IOSerial.eParity.Even:
                    return eCommParity.kNBL_ComParityEven;

                default:
                    return eCommParity.kNBL_ComParityNone;
            }
        }
    }
}
